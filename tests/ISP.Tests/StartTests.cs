/*
 * Starts the main window and checks that it builds one grid row and one product tab per serial
 * port, clamped to one through nine, each product titled "产品:" plus its number and listed in its
 * own row with a port no other row shares.
 */
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ISP.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsGridRowAndTabForEachProduct()
        {
            using (MainForm main = Ui.Start())
            {
                // With no ports one product is still expected; with twelve ports, nine.
                int products = System.Math.Max(1, System.Math.Min(9, SerialPort.GetPortNames().Length));
                DataGridView grid = Ui.Grid();
                Assert.Equal(products, grid.Rows.Count);
                Assert.Equal(products, MainForm.iSPForms.Count);
                for (int n = 1; n <= products; n++)
                {
                    ISPForm product = MainForm.iSPForms["产品:" + n];
                    Assert.Equal("产品:" + n, product.Text);
                    Assert.Equal(product.Text, product.Parent.Text);
                    // Product n sits in row n-1, so product 1 is row 0.
                    Assert.Equal(n - 1, MainForm.cfgForm.GetRowIndex(product.Text));
                    Assert.Equal("连接", grid.Rows[n - 1].Cells["productSelect"].Value);
                }
                string[] ports = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["comIndex"].Value).ToArray();
                // Any two rows sharing a port would make the distinct count smaller than the row
                // count.
                Assert.Equal(ports.Distinct().Count(), ports.Length);
                Assert.Equal("端口号", grid.Columns["comIndex"].HeaderText);
            }
        }
    }
}
