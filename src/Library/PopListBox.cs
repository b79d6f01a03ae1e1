/*
 * A list box that paints its own items: the background, the item text in the highlight-text colour
 * when selected or the control's fore colour otherwise, and the focus rectangle. OnDrawItem runs
 * only when DrawMode is owner-draw, which this class does not set itself.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DradeZo.MircoEditor.Library
{
    /// <summary>
    /// 智能提示下拉列表，自绘每一项
    /// </summary>
    public class PopListBox : ListBox
    {
        /// <summary>
        /// 绘制列表项，选中项用高亮颜色
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // This skips the index -1 that is raised when the list is empty.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                var selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                using (var brush = new SolidBrush(selected ? SystemColors.HighlightText : ForeColor))
                {
                    e.Graphics.DrawString(Items[e.Index].ToString(), Font, brush, e.Bounds);
                }
            }
            e.DrawFocusRectangle();
            // Calling the base method still raises DrawItem, so subscribers can paint over the
            // item.
            base.OnDrawItem(e);
        }
    }
}
