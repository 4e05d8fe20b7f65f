/*
 * Static wrappers that each cast an untyped argument to a Windows Forms type and then set one
 * property, read one value, add a control or event handler, or finish layout or initialization.
 * Because the parameters are object, a wrong argument type fails at run time with
 * InvalidCastException rather than at compile time.
 */
namespace BraveRex.TechnicalDrawing
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class CFormApp : Form
    {
        /// <summary>
        /// Signature for a callback that receives a CProject and returns nothing.
        /// </summary>
        public delegate void SaveDrawFromProject(CProject project);

        /// <summary>
        /// NoInlining keeps each wrapper as its own call instead of letting the JIT merge it into
        /// the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitContainerDock(object container, DockStyle value) { ((SplitContainer)container).Dock = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control) { return ((Control)control).Controls; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object collection, object control) { ((Control.ControlCollection)collection).Add((Control)control); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitterDistance(object container, int value) { ((SplitContainer)container).SplitterDistance = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetButtonFaceColor() { return SystemColors.ButtonFace; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(object control, bool value) { ((Control)control).Visible = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMultiline(object textBox, bool value) { ((TextBoxBase)textBox).Multiline = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTopToolStripPanel(object container) { return ((ToolStripContainer)container).TopToolStripPanel; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScale(object container, SizeF value) { ((ContainerControl)container).AutoScaleDimensions = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScale(object container, AutoScaleMode value) { ((ContainerControl)container).AutoScaleMode = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object form, Size value) { ((Form)form).ClientSize = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object control) { return ((Control)control).Controls; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoubleBuffered(object control, bool value) { ((CFormApp)control).DoubleBuffered = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetName(object control, object name) { ((Control)control).Name = (string)name; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object form, object handler) { ((Form)form).Load += (EventHandler)handler; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddShownHandler(object form, object handler) { ((Form)form).Shown += (EventHandler)handler; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout) { ((Control)control).ResumeLayout(performLayout); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control) { ((Control)control).PerformLayout(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object component) { ((System.ComponentModel.ISupportInitialize)component).EndInit(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object control, bool performLayout) { ((Control)control).ResumeLayout(performLayout); }
    }
}
