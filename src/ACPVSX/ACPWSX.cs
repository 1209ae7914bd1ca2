/*
 * Looks up a star by name on the AAVSO chart service, parses the returned page with RefStars and
 * appends an ACP observing-plan block to the rich text box. GetHTTP downloads the page as one
 * string. button1_Click builds the query, hands the page to RefStars.ParseVSP and writes
 * directives from the form's text boxes together with the parsed target name and coordinates.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ANVar;

namespace ACPVSX
{
	public partial class ACPWSX : Form
	{
		public ACPWSX()
		{
			InitializeComponent();

			richTextBox1.Clear();
		}

		/// <summary>
		/// Reads the response stream in 8192-byte blocks until Read returns 0, decoding each block
		/// as ASCII and joining them into one string.
		/// </summary>
		string GetHTTP(string url)
		{
			StringBuilder sb = new StringBuilder();
			byte[] buf = new byte[8192];
			WebRequest request = WebRequest.Create(url);
			WebResponse response = request.GetResponse();
			Stream resStream = response.GetResponseStream();
			int count = 0;

			do
			{
				count = resStream.Read(buf, 0, buf.Length);
				if(count != 0)
				{
					sb.Append(Encoding.ASCII.GetString(buf, 0, count));
				}
			} while(count > 0); // any more data to read?
			response.Close();

			return sb.ToString();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			int FOV = 70;
			string url;
			string Var = textBox_Variable.Text.Trim();

			// The name is escaped so names like "YY Aur" or "BD+42 1234" survive in the query.
			url = "http://aavso.org/vsp/chart?name=" + Uri.EscapeDataString(Var) + "&ccdtable=on&fov=" + FOV.ToString();
			string res = GetHTTP(url);

			RefStars RS = new RefStars();
			RS.ParseVSP(res);

			// Var stays null when the page has no "Field Photometry" section, so an unknown star
			// name appends nothing.
			if(RS.Var != null)
			{

				richTextBox1.AppendText(";" + Environment.NewLine);
				richTextBox1.AppendText("; === Target " + RS.Var + " ===" + Environment.NewLine);
				richTextBox1.AppendText(";" + Environment.NewLine);
				if (checkBox_Platesolve.Checked)
				{
					richTextBox1.AppendText("#platesolve" + Environment.NewLine);
				}
				richTextBox1.AppendText("#repeat 1" + Environment.NewLine);
				// The text box values are copied into the directives as typed, with no numeric
				// check.
				richTextBox1.AppendText("#count " + textBox_Nr.Text + Environment.NewLine);
				richTextBox1.AppendText("#filter " + textBox_Filter.Text + Environment.NewLine);
				richTextBox1.AppendText("#interval " + textBox_Exposure.Text + Environment.NewLine);
				richTextBox1.AppendText("#binning " + textBox_Binning.Text + Environment.NewLine);
				// Target line is name, tab, RA as given, tab, Decl reshaped by Decl2, e.g.
				// "+42:10:05" becomes "+42° 10' 05\"".
				richTextBox1.AppendText(RS.Var + "\t" + RS.RA + "\t" + RS.Decl2 + Environment.NewLine);
			}
		}
	}
}
