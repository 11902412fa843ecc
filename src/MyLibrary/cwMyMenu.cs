/*
 * Three toolbox controls for a status strip, a menu strip and a tool strip: each constructor sets
 * the control's Name from a resource string lookup and attaches a new instance of the same
 * renderer class, so all three draw alike; only the status strip also docks itself.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyLibrary
{
    [Description("Display the StatusStrip.")]
    [ToolboxItemFilter("System.Windows.Forms")]
    [ToolboxBitmap(typeof(global::ResourceAnchor), "MyMenuToolStrip.IStatusStrip.bmp")]
    [ToolboxItem(true)]
    public class MyMenuStatusStrip : ToolStrip
    {

        public MyMenuStatusStrip()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inside MyLibrary the bare name MyMenuToolStrip would bind to the class below, so the
        /// renderer's namespace needs the global:: prefix.
        /// </summary>
        public void InitializeComponent()
        {
      
            this.Name = global::ResourceStrings.GetString(-1029281177);
            this.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Renderer = new global::MyMenuToolStrip.MyMenuRendere();
        }

    }



    [Description("Display the MenuStrip.")]
    [ToolboxItemFilter("System.Windows.Forms")]
    [ToolboxBitmap(typeof(global::ResourceAnchor), "MyMenuToolStrip.IMenuStrip.bmp")]
    [ToolboxItem(true)]
    public class MyMenuStrip : MenuStrip
    {

        public MyMenuStrip()
        {
            InitializeComponent();
        }

        public void InitializeComponent()
        {
            this.Name  = global::ResourceStrings.GetString(-1029281165);
            this.Renderer = new global::MyMenuToolStrip.MyMenuRendere();
        }

    }


    [Description("Display the ToolStrip.")]
    [ToolboxItemFilter("System.Windows.Forms")]
    [ToolboxBitmap(typeof(global::ResourceAnchor), "MyMenuToolStrip.IToolStrip.bmp")]
    [ToolboxItem(true)]
    public class MyMenuToolStrip : ToolStrip
    {

        public MyMenuToolStrip()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No Dock is set here, so this strip keeps the ToolStrip default of Top.
        /// </summary>
        public void InitializeComponent()
        {
            this.Name = global::ResourceStrings.GetString(-1029281187);
          this.Renderer = new global::MyMenuToolStrip.MyMenuRendere();
        }

    }
}
