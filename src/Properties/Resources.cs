/*
 * Gives typed access to the assembly's embedded resources. ResourceManager creates one manager for
 * the FarEastMod.Properties.Resources resource set on first use and reuses it. Each resource
 * property fetches one named object through that manager, using the Culture override, and casts it
 * to its stored type. Two entries are raw byte arrays and one is a bitmap that the error dialog
 * shows as its header.
 */
namespace FarEastMod.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
#pragma warning disable
    internal class Resources
    { 
        
        /// <summary>
        /// Stays null until ResourceManager is first read; after that the same instance is returned
        /// on every call.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null unless Culture is set; while it is null, lookups use the current thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FarEastMod.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// GetObject returns null for a missing name, and the cast passes that null through; an
        /// entry stored as another type makes the cast throw InvalidCastException.
        /// </summary>
        internal static byte[] A_Sea_Camera {
            get {
                object obj = ResourceManager.GetObject("A_Sea_Camera", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] configuration_few {
            get {
                object obj = ResourceManager.GetObject("configuration_few", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        /// Read by the error dialog's designer code for its logo picture box.
        /// </summary>
        internal static System.Drawing.Bitmap header_img
        {
            get
            {
                object obj = ResourceManager.GetObject("header_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
#pragma warning restore
}
