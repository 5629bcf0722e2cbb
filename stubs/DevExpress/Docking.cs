// Stand-in for DevExpress.XtraBars.Docking (no registry serves DevExpress): a docked panel is a
// plain docked Panel; a floating one lives in a small tool window owned by the manager's form.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking.Helpers
{
    public enum ResizeDirection { None, Horizontal, Vertical, Both }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockPanelOptions
    {
        public bool AllowDockAsTabbedDocument { get; set; }
        public bool AllowDockBottom { get; set; }
        public bool AllowDockFill { get; set; }
        public bool AllowDockLeft { get; set; }
        public bool AllowDockRight { get; set; }
        public bool AllowDockTop { get; set; }
        public bool AllowFloating { get; set; }
        public bool FloatOnDblClick { get; set; }
        public bool ShowAutoHideButton { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowMaximizeButton { get; set; }
        public Helpers.ResizeDirection ResizeDirection { get; set; }
    }

    public class ControlContainer : Panel { public ControlContainer() { base.Dock = DockStyle.Fill; } }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager(IContainer container) { container?.Add(this); }
        public ContainerControl Form { get; set; }
        public NotifyingCollection<DockPanel> RootPanels { get; } = new NotifyingCollection<DockPanel>(p => { });
        public NotifyingCollection<string> TopZIndexControls { get; } = new NotifyingCollection<string>(s => { });
        public void BeginInit() { }
        public void EndInit() { foreach (var panel in RootPanels) panel.Manager = this; }
    }

    /// <summary>A panel with a caption; Float panels show in their own window at FloatLocation.</summary>
    public class DockPanel : Panel
    {
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption };
        Form floatForm;
        DockingStyle dock = DockingStyle.Float;
        internal DockManager Manager;

        public DockPanel() { Controls.Add(caption); }

        /// <summary>The caption is docked first, so the content fills what is left below it.</summary>
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); caption.SendToBack(); }

        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public bool FloatVertical { get; set; }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public override string Text { get { return caption.Text; } set { caption.Text = value; } }

        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom
                    : value == DockingStyle.Left ? DockStyle.Left : value == DockingStyle.Right ? DockStyle.Right
                    : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
            }
        }

        /// <summary>
        /// This stub reports only Visible or Hidden and has no setter, unlike DevExpress, whose
        /// DockPanel.Visibility can also be AutoHide and can be set to dock, hide or auto-hide the
        /// panel.
        /// </summary>
        public DockVisibility Visibility
        {
            get { return (dock == DockingStyle.Float ? floatForm != null && floatForm.Visible : Visible) ? DockVisibility.Visible : DockVisibility.Hidden; }
        }

        public new void Show()
        {
            if (dock != DockingStyle.Float) { base.Show(); return; }
            if (floatForm == null)
            {
                floatForm = new Form
                {
                    FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, Text = Text,
                    StartPosition = FormStartPosition.Manual, ClientSize = FloatSize
                };
                floatForm.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; floatForm.Hide(); } };
                base.Dock = DockStyle.Fill;
                floatForm.Controls.Add(this);
                Visible = true;
            }
            floatForm.Location = FloatLocation;
            floatForm.Owner = Manager?.Form as Form;
            floatForm.Show();
            floatForm.BringToFront();
        }

        public new void Hide()
        {
            if (dock != DockingStyle.Float) { base.Hide(); return; }
            if (floatForm == null) return;
            if (floatForm.InvokeRequired) floatForm.Invoke((Action)floatForm.Hide);
            else floatForm.Hide();
        }
    }
}
