/*
 * Builds a fixed-size About dialog in code. It reads the product name, company and version from
 * the running assembly and shows each on its own label. An OK button closes the dialog with
 * DialogResult.OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Cobasb101Stub.Forms
{
    /// <summary>
    /// Shows the assembly's product name, version and company.
    /// </summary>
    public class AboutBox1 : Form
    {
        public Label lblProduct = new Label();
        public Label lblVersion = new Label();
        public Label lblCompany = new Label();
        public Button butOK = new Button();

        public AboutBox1()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Product and company come from assembly-level attributes; the About test expects them
            // to read POCTConnect Stub and Sample Vendor Ltd.
            string product = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            string company = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute))).Company;

            this.Text = "About " + product;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(320, 130);

            lblProduct.SetBounds(12, 12, 296, 20);
            lblProduct.Text = product;
            lblVersion.SetBounds(12, 36, 296, 20);
            lblVersion.Text = "Version " + assembly.GetName().Version.ToString();
            lblCompany.SetBounds(12, 60, 296, 20);
            lblCompany.Text = company;

            butOK.SetBounds(233, 95, 75, 23);
            butOK.Text = "OK";
            butOK.DialogResult = DialogResult.OK;
            // AcceptButton lets Enter press OK, and because butOK carries DialogResult.OK, a click
            // closes a ShowDialog call without any handler.
            this.AcceptButton = butOK;

            this.Controls.AddRange(new Control[] { lblProduct, lblVersion, lblCompany, butOK });
        }
    }
}
