/*
 * xUnit tests of the ACPWSX form. The first shows the form and checks its default field values.
 * The second sends the form's web requests through a proxy set to a VSPStub thread on a free
 * loopback port. It then asserts that each click of button1 appends one plan block for a star the
 * data file knows, and leaves the text unchanged for an unknown name.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ACPVSX.Tests
{
	// The form needs a display: the README runs the tests under xvfb-run.
	public class ACPWSXTests
	{
		[Fact]
		public void FormOpensWithItsDefaults()
		{
			using (ACPWSX form = new ACPWSX())
			{
				form.Show();
				Assert.Equal("YY Aur", form.Controls["textBox_Variable"].Text);
				Assert.Equal("60", form.Controls["textBox_Exposure"].Text);
				Assert.Equal("1", form.Controls["textBox_Nr"].Text);
				Assert.Equal("1", form.Controls["textBox_Binning"].Text);
				Assert.Equal("V", form.Controls["textBox_Filter"].Text);
				Assert.False(((CheckBox)form.Controls["checkBox_Platesolve"]).Checked);
				Assert.Equal("", form.Controls["richTextBox1"].Text);
			}
		}

		[Fact]
		public void ACPAppendsAPlanBlockForEachKnownStar()
		{
			// Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
			// the proxy address.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// Serve blocks in AcceptTcpClient, so it runs on its own thread; stopping the listener
			// in the finally block makes it return, which lets Join finish.
			Thread stub = new Thread(() => VSPStub.VSPStub.Serve(listener, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vsp-stars.txt")));
			stub.Start();
			// DefaultWebProxy is process-wide, so the old value is kept and restored in finally to
			// keep later tests from using a stopped listener.
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			try
			{
				using (ACPWSX form = new ACPWSX())
				{
					form.Show();
					form.Controls["textBox_Exposure"].Text = "120";
					form.Controls["textBox_Nr"].Text = "3";
					form.Controls["textBox_Binning"].Text = "2";
					form.Controls["textBox_Filter"].Text = "B";
					((CheckBox)form.Controls["checkBox_Platesolve"]).Checked = true;
					Button acp = (Button)form.Controls["button1"];
					// {0} is the star name, {1} its RA and {2} its degree-sign Decl. The
					// directives follow the fields set above: platesolve from the checkbox, count
					// 3, filter B, interval 120, binning 2.
					string block = ";\n; === Target {0} ===\n;\n#platesolve\n#repeat 1\n#count 3\n#filter B\n#interval 120\n#binning 2\n{0}\t{1}\t{2}\n";

					acp.PerformClick();
					// The expected block says "SS Cyg": the stub matches names ignoring case, and
					// the name written comes from the catalog, not from the text box.
					form.Controls["textBox_Variable"].Text = "ss cyg";
					acp.PerformClick();
					form.Controls["textBox_Variable"].Text = "BD+42 1234";
					acp.PerformClick();
					string plan = string.Format(block, "YY Aur", "05:28:41.00", "+42° 14' 03.0\"") + string.Format(block, "SS Cyg", "21:42:42.80", "+43° 35' 10.0\"")
						+ string.Format(block, "BD+42 1234", "05:21:37.00", "+42° 30' 45.0\"");
					// Line ends are normalized to "\n" so the comparison does not depend on the
					// line-end style the text box reports.
					Assert.Equal(plan, form.Controls["richTextBox1"].Text.Replace("\r\n", "\n"));

					// The stub answers an unknown name with a page that has no photometry; the
					// unchanged text shows that no block is appended.
					form.Controls["textBox_Variable"].Text = "XX Foo";
					acp.PerformClick();
					Assert.Equal(plan, form.Controls["richTextBox1"].Text.Replace("\r\n", "\n"));
				}
			}
			finally
			{
				WebRequest.DefaultWebProxy = proxy;
				listener.Stop();
				stub.Join();
			}
		}
	}
}
