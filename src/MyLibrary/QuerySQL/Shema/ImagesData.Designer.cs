namespace MyLibrary.QuerySQL.Shema {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    public class ImagesData {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ImagesData() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager(global::ResourceStrings.wg(-1029291852), typeof(ImagesData).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap accept {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291895), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029277133), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon App {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291876), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ApplicationIcon {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291882), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap around_text {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291908), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cancel {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029287219), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cog {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291954), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap column {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291968), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap column_row_version {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291945), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap comments {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291970), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cross {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029292017), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap database {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029292029), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap database_add {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029292016), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap database_delete {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291011), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap database_edit {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291061), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon database_edit_icon {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291049), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap database_error {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291074), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap database_refresh {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291131), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap disconnect {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291118), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon disconnect_icon {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291139), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap disk {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291189), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap disk_multiple {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291172), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap email {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291224), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap email_go {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291204), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap error {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291251), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap exclamation {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291263), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap feed {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291245), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap find {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291292), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap folder_bug {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291271), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap folder_page {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291320), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap help {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291302), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap house {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291345), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap information {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291357), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap key {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029277179), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap key_disabled {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291379), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap key_go {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291362), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap key_go_disabled {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291411), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lightning {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291397), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap page {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291445), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap page_white {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291428), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap page_white_csharp {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291473), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap plugin {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291465), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap plugin_go {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291510), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap plugin_link {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029291494), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap printer {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288476), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap script {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288454), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap script_code {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288503), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029287648), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_add {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288485), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_connect {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288534), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_database {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288527), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_delete {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288545), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_edit {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288597), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_error {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288587), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap stop {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288634), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029284080), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_add {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288613), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_delete {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288661), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_edit {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288652), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_error {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288697), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_gear {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288687), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_go {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288736), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_key {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288719), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_lightning {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288767), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_link {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288785), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_multiple {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288770), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_refresh {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288827), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_relationship {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288815), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_row_delete {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288840), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_row_insert {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288895), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_save {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288914), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_sort {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288903), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap tick {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288952), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap view {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288931), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap view_multiple {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288938), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap world_link {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029287966), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap wrench {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029287987), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap wrench_orange {
            get {
                object obj = ResourceManager.GetObject(global::ResourceStrings.wg(-1029288000), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
