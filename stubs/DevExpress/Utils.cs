// Stand-in for DevExpress.Utils and the other DevExpress namespaces the program imports (no
// registry serves DevExpress). Only what MainForm's files call is here.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public class AppearanceOptions
    {
        internal Action Changed;
        bool useBackColor, useFont;
        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; Changed?.Invoke(); } }
        public bool UseFont { get { return useFont; } set { useFont = value; Changed?.Invoke(); } }
    }

    /// <summary>Colours and font of a control; applied to the owner when its Use* option is set.</summary>
    public class AppearanceObject
    {
        readonly Action<AppearanceObject> apply;
        Color backColor;
        Font font;
        public AppearanceObject(Action<AppearanceObject> apply)
        {
            this.apply = apply;
            Options.Changed = () => apply(this);
        }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public Color BackColor { get { return backColor; } set { backColor = value; apply(this); } }
        public Font Font { get { return font; } set { font = value; apply(this); } }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>The menu manager editors take; the ribbon is the only one the program hands over.</summary>
    public interface IDXMenuManager { }
}

// The program's files import these namespaces without using a type from them.
namespace DevExpress.XtraRichEdit { internal static class NamespaceMarker { } }
namespace DevExpress.Office.Utils { internal static class NamespaceMarker { } }
