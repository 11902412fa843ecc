using System;
using System.Diagnostics;
using System.Drawing;
using System.Resources;

[DebuggerNonUserCode]
[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal sealed class Resources2
{
    private static ResourceManager resourceManager;
    private static System.Globalization.CultureInfo resourceCulture;

    internal Resources2()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(Resources2.resourceManager, null))
        {
            Resources2.resourceManager = new ResourceManager(ResourceStrings.GetString(-1029287022), typeof(Resources2).Assembly);
        }
        return Resources2.resourceManager;
    }

    internal static System.Globalization.CultureInfo GetResourceCulture()
    {
        return Resources2.resourceCulture;
    }

    internal static void SetResourceCulture(System.Globalization.CultureInfo culture)
    {
        Resources2.resourceCulture = culture;
    }

    internal static Bitmap BitmapResource01()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287065), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource02()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287046), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource03()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029303192), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource04()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287094), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource05()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287077), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource06()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287125), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource07()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287109), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource08()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287162), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static string StringResource1()
    {
        return Resources2.GetResourceManager().GetString(ResourceStrings.GetString(-1029287185), Resources2.resourceCulture);
    }

    internal static Bitmap BitmapResource09()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287219), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource10()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287232), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource11()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287212), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource12()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287253), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource13()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287247), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource14()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287292), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource15()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287274), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static string StringResource2()
    {
        return Resources2.GetResourceManager().GetString(ResourceStrings.GetString(-1029287317), Resources2.resourceCulture);
    }

    internal static string StringResource3()
    {
        return Resources2.GetResourceManager().GetString(ResourceStrings.GetString(-1029287312), Resources2.resourceCulture);
    }

    internal static Bitmap BitmapResource16()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287335), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource17()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287383), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource18()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287364), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource19()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287373), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource20()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029287395), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource21()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284370), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource22()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284360), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource23()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284410), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource24()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284398), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource25()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284419), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource26()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284472), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource27()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284460), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource28()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284483), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource29()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284490), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource30()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284539), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource31()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284514), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource32()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284526), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource33()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284547), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource34()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284560), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource35()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284579), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource36()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284636), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource37()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284657), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource38()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284651), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource39()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284700), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource40()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284679), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource41()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284723), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource42()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029299939), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource43()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029278317), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource44()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284707), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource45()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284755), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource46()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284740), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource47()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284785), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource48()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284770), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource49()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284818), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource50()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284807), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource51()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029278291), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static string StringResource4()
    {
        return Resources2.GetResourceManager().GetString(ResourceStrings.GetString(-1029284856), Resources2.resourceCulture);
    }

    internal static Bitmap BitmapResource52()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029283859), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource53()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029283869), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource54()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029283856), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource55()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029283873), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource56()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029283925), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource57()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029283953), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource58()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029283942), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource59()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029283999), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource60()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284028), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource61()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284016), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource62()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284033), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource63()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284094), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource64()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284080), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource65()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284124), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource66()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284104), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource67()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284146), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource68()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029278241), Resources2.resourceCulture);
        return (Bitmap)@object;
    }

    internal static Bitmap BitmapResource69()
    {
        object @object = Resources2.GetResourceManager().GetObject(ResourceStrings.GetString(-1029284132), Resources2.resourceCulture);
        return (Bitmap)@object;
    }
}

internal sealed class ClipScope : IDisposable
{
    private bool disposed = false;

    private Graphics graphics;

    private Region originalClip;

    public ClipScope(Graphics graphics, System.Drawing.Drawing2D.GraphicsPath path)
    {
        this.graphics = graphics;
        this.originalClip = graphics.Clip;
        Region region = this.originalClip.Clone();
        region.Intersect(path);
        this.graphics.Clip = region;
        region.Dispose();
    }

    public ClipScope(Graphics graphics, Region clip)
    {
        this.graphics = graphics;
        this.originalClip = graphics.Clip;
        Region region = this.originalClip.Clone();
        region.Intersect(clip);
        this.graphics.Clip = region;
        region.Dispose();
    }

    protected void ReleaseResources(bool disposing)
    {
        if (!this.disposed && disposing)
        {
            this.graphics.Clip = this.originalClip;
            this.originalClip.Dispose();
        }
        this.disposed = true;
    }

    public void Dispose()
    {
        this.ReleaseResources(true);
        GC.SuppressFinalize(this);
    }
}
