using System.Resources;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ISP
{
    /// <summary>
    /// 执行结果记录
    /// </summary>
    public class ResultForm : DockContent
    {
        private ListView resultList = new ListView();
        private ColumnHeader columnHeader1 = new ColumnHeader();
        private ColumnHeader columnHeader2 = new ColumnHeader();

        public ResultForm(ResourceManager rmLanguage)
        {
            columnHeader1.Width = 420;
            columnHeader2.Width = 120;
            resultList.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2 });
            resultList.View = View.Details;
            resultList.FullRowSelect = true;
            resultList.Dock = DockStyle.Fill;
            Controls.Add(resultList);
            // The log can dock only at the bottom.
            DockAreas = DockAreas.DockBottom;
            // There is no close button, so the log cannot be closed while the program runs.
            CloseButtonVisible = false;
            // Headers get their text at once. ChangeLanguage sets them again later.
            changeText(rmLanguage);
        }

        /// <summary>
        /// 添加一条结果并滚动到该行
        /// </summary>
        public void ShowInfo(ListViewItem item)
        {
            resultList.Items.Add(item);
            // The item must already be in the list before it can be scrolled into view.
            item.EnsureVisible();
        }

        public void changeText(ResourceManager rmLanguage)
        {
            // GetString gives null for a missing key, which leaves the header blank.
            columnHeader1.Text = rmLanguage.GetString("columnHeader1");
            columnHeader2.Text = rmLanguage.GetString("columnHeader2");
        }
    }
}
