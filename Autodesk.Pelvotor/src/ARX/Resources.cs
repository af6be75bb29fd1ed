namespace Autodesk.Pelvotor.ARX
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [CompilerGenerated, DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        /// <summary>
        /// When this stays null, lookups use the current thread's UI culture.
        /// </summary>
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        /// <summary>
        ///   A strongly-typed resource class, for looking up localized strings, etc.
        /// </summary>
        internal Resources()
        {
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created lazily on first use. Two threads arriving together may each build a
                // manager, and the last one assigned is kept.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The name must match the embedded resource's full name, or every lookup
                    // returns null.
                    ResourceManager manager = new ResourceManager("Autodesk.Pelvotor.ARX.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Examine
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Examine", resourceCulture);
                // Returns null if the resource is missing; the cast throws if the stored object is
                // not an Icon.
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Fly
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Fly", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_GetACADVP
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_GetACADVP", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Help
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Help", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_LookAround
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_LookAround", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Orbit
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Orbit", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Orthographic
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Orthographic", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Pan
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Pan", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Perspective
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Perspective", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_SetACADVP
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_SetACADVP", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Sync
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Sync", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Turntable
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Turntable", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_ViewAll
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_ViewAll", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Walk
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Walk", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_Zoom
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_Zoom", resourceCulture);
                return (Icon)obj2;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type Icon.
        /// </summary>
        internal static Icon Icon_ZoomBox
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Icon_ZoomBox", resourceCulture);
                return (Icon)obj2;
            }
        }
    }
}
