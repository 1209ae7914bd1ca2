// Stand-in for the AAVSO Variable Star Plotter (VSP) chart service, which these machines can't reach.
// It listens on 127.0.0.1 and answers GET /vsp/chart?name=NAME&ccdtable=on&fov=ARCMIN with a
// photometry page computed from vsp-stars.txt; ACPVSX reaches it through http_proxy.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace VSPStub
{
	/// <summary>
	/// Serves chart requests on a loopback TCP listener, one HTTP request per connection. Serve
	/// reads the tab-separated data file once, reads the request line and skips the headers. For
	/// /vsp/chart it passes the name and fov query values to ChartPage; every other path gets a 404
	/// page. ChartPage finds the named star's row, then appends each following comparison row that
	/// InField places inside the square field, stopping at the next star row. Serve returns when
	/// AcceptTcpClient throws, as it does after the listener is stopped.
	/// </summary>
	public static class VSPStub
	{
		static void Main(string[] args)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
			listener.Start();
			Console.WriteLine("VSP stand-in listening on 127.0.0.1:" + args[0]);
			Serve(listener, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vsp-stars.txt"));
		}

		/// <summary>
		/// Answers one request a connection until the listener is stopped.
		/// </summary>
		public static void Serve(TcpListener listener, string dataFile)
		{
			string[] data = File.ReadAllLines(dataFile);
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					// With a proxy set, the request line holds the absolute URL.
					string[] request = reader.ReadLine().Split(' ');
					while (reader.ReadLine() != "")
					{
					}
					Uri uri = new Uri(new Uri("http://127.0.0.1/"), request[1]);
					string status = "200 OK";
					string page;
					if (uri.AbsolutePath == "/vsp/chart")
					{
						Dictionary<string, string> query = new Dictionary<string, string>();
						foreach (string pair in uri.Query.TrimStart('?').Split('&'))
						{
							string[] kv = pair.Split(new char[] { '=' }, 2);
							query[kv[0]] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
						}
						page = ChartPage(data, query["name"], double.Parse(query["fov"], CultureInfo.InvariantCulture));
					}
					else
					{
						status = "404 Not Found";
						page = "<html><body>Not found</body></html>\n";
					}
					byte[] body = Encoding.ASCII.GetBytes(page);
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/html\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(head, 0, head.Length);
					stream.Write(body, 0, body.Length);
				}
			}
		}

		/// <summary>
		/// The photometry page of the star named (case ignored), listing the comparison stars inside
		/// the fov x fov arcminute field around it; a page without photometry for an unknown name.
		/// </summary>
		static string ChartPage(string[] data, string name, double fov)
		{
			StringBuilder page = new StringBuilder("<html><body>\n");
			string[] star = null;
			double ra = 0, decl = 0;
			foreach (string line in data)
			{
				if (line.StartsWith(";"))
					continue;
				string[] cols = line.Split('\t');
				if (cols[0] == "star")
				{
					if (star != null)
						break;
					if (string.Equals(cols[1], name, StringComparison.OrdinalIgnoreCase))
					{
						star = cols;
						ra = Degrees(cols[3]);
						decl = Degrees(cols[4]);
						page.Append("<h3>\n<b>Field Photometry for " + cols[1] + " From the AAVSO Variable Star Database</b>\n</h3>\n");
						page.Append("<p>Report this sequence as: <b>" + cols[2] + "</b> in the chart field of your observation report.</p>\n");
						page.Append("<p>Data includes all comparison stars within a " + fov.ToString(CultureInfo.InvariantCulture)
							+ " arcminute field centered on RA: " + RA(ra) + " (" + cols[3] + ") Decl.: " + Decl(decl) + " (" + cols[4] + ").\n</p>\n");
						page.Append("<table>\n<tr><th>AUID</th><th>RA</th><th>Decl</th><th>Label</th><th>U</th><th>B</th><th>V</th><th>Rc</th><th>Ic</th><th>J</th><th>H</th><th>K</th><th>Comments</th></tr>\n");
					}
				}
				else if (star != null && InField(ra, decl, Degrees(cols[1]), Degrees(cols[2]), fov))
				{
					page.Append("<tr><td align=center>" + cols[0] + "</td><td align=center>" + RA(Degrees(cols[1])) + " [" + cols[1] + "d]</td><td align=center>"
						+ Decl(Degrees(cols[2])) + " [" + cols[2] + "d]</td><td align=center><b>" + cols[3] + "</b></td>");
					for (int i = 4; i < 12; i++)
						page.Append("<td align=center>" + cols[i] + "<sup>s</sup></td>");
					page.Append("<td>" + (cols[12] == "" ? "&nbsp;" : cols[12]) + "</td></tr>\n");
				}
			}
			if (star == null)
				page.Append("<p>No star named " + WebUtility.HtmlEncode(name) + " was found.</p>\n");
			else
				page.Append("</table>\n");
			return page.Append("</body></html>\n").ToString();
		}

		static double Degrees(string value)
		{
			return double.Parse(value, CultureInfo.InvariantCulture);
		}

		static bool InField(double ra, double decl, double starRA, double starDecl, double fov)
		{
			double dRA = Math.IEEERemainder(starRA - ra, 360) * Math.Cos(decl * Math.PI / 180);
			return Math.Abs(dRA) * 60 <= fov / 2 && Math.Abs(starDecl - decl) * 60 <= fov / 2;
		}

		static string RA(double degrees)
		{
			return Sexagesimal(degrees / 15, 100, "00.00");
		}

		static string Decl(double degrees)
		{
			return (degrees < 0 ? "-" : "+") + Sexagesimal(degrees, 10, "00.0");
		}

		/// <summary>
		/// d:m:s of a value, its seconds rounded to 1/scale.
		/// </summary>
		static string Sexagesimal(double value, int scale, string secondsFormat)
		{
			long units = (long)Math.Round(Math.Abs(value) * 3600 * scale);
			return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:" + secondsFormat + "}",
				units / scale / 3600, units / scale / 60 % 60, units % (60 * scale) / (double)scale);
		}
	}
}
