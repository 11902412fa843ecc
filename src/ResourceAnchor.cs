/// <summary>
/// The type whose assembly holds the toolbox bitmaps named in ToolboxBitmap attributes.
/// </summary>
internal sealed class ResourceAnchor
{
}
