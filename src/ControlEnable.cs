using System.Windows.Forms;

namespace ISP
{
    /// <summary>
    /// 锁定或解锁容器内的页面
    /// </summary>
    public static class ControlEnable
    {
        /// <summary>
        /// Sets Enabled on the direct children only, so a tab strip can still be switched and the
        /// inner controls keep the states their handlers gave them.
        /// </summary>
        public static void SetControlEnabled(Control control, bool enabled)
        {
            foreach (Control child in control.Controls)
            {
                child.Enabled = enabled;
            }
        }
    }
}
