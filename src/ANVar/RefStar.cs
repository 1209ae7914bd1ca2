/*
 * Holds one comparison star of an AAVSO sequence: identifier, coordinates as text and in degrees,
 * a label, and magnitudes with errors in eight bands. ParseLine reads a tab-separated line and
 * ParseLine2 an HTML table row split on "</td>". Both expect at least 13 columns in fixed order:
 * AUID, RA, Decl, label, the eight bands U to K, then comments. Each band cell goes through
 * ParseFilterMagn. Any failure is written to Trace and gives null, so callers skip the row.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace ANVar
{
	public class RefStar
	{
		public string AUID;
		public string RA;
		/// <summary>
		/// Degrees taken from the bracketed part after the text coordinate, e.g. "05:12:30.1
		/// [78.12540d]" gives RA "05:12:30.1" and RA_d 78.1254.
		/// </summary>
		public double RA_d;
		public string Decl;
		public double Decl_d;
		public string Label;
		/// <summary>
		/// NaN in a band means no magnitude was read for that column.
		/// </summary>
		public double U;
		public double B;
		public double V;
		public double Rc;
		public double Ic;
		public double J;
		public double H;
		public double K;

		//accuracies
		public double Uacc;
		/// <summary>
		/// The error is NaN when none was given, and 0 when the cell held only "-".
		/// </summary>
		public double Bacc;
		public double Vacc;
		public double Rcacc;
		public double Icacc;
		public double Jacc;
		public double Hacc;
		public double Kacc;
		public string Comments;

		public static RefStar ParseLine(string line)
		{
			RefStar rs = new RefStar();
			// A fixed "." decimal separator keeps parsing independent of the machine's culture
			// settings.
			NumberFormatInfo ni = new NumberFormatInfo();
			ni.NumberDecimalSeparator = ".";
			string str;
			string[] strs;
			try
			{
				strs = line.Split('\t');

				rs.AUID = strs[0].Trim();

				str = strs[1].Trim();
				rs.RA = str.Split(' ')[0];
				rs.RA_d = double.Parse(str.Split(' ')[1].Replace("[", "").Replace("]", "").Replace("d", ""), ni);

				rs.Decl = strs[2].Trim();
				str = strs[2].Trim();
				rs.Decl = str.Split(' ')[0];
				rs.Decl_d = double.Parse(str.Split(' ')[1].Replace("[", "").Replace("]", "").Replace("d", ""), ni);

				rs.Label = strs[3].Trim();

				ParseFilterMagn(strs[4], out rs.U, out rs.Uacc);
				ParseFilterMagn(strs[5], out rs.B, out rs.Bacc);
				ParseFilterMagn(strs[6], out rs.V, out rs.Vacc);
				ParseFilterMagn(strs[7], out rs.Rc, out rs.Rcacc);
				ParseFilterMagn(strs[8], out rs.Ic, out rs.Icacc);
				ParseFilterMagn(strs[9], out rs.J, out rs.Jacc);
				ParseFilterMagn(strs[10], out rs.H, out rs.Hacc);
				ParseFilterMagn(strs[11], out rs.K, out rs.Kacc);
				rs.Comments = strs[12];

				return rs;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return null;
			}
		}

		public static RefStar ParseLine2(string line)
		{
			RefStar rs = new RefStar();
			NumberFormatInfo ni = new NumberFormatInfo();
			ni.NumberDecimalSeparator = ".";
			string str;
			string[] strs;
			string[] sep = { "</td>" };
			try
			{
				// Empty pieces are dropped, so the column indexes count only non-empty cells.
				strs = line.Split(sep, StringSplitOptions.RemoveEmptyEntries);
				
				rs.AUID = strs[0].Trim();

				str = strs[1].Trim();
				rs.RA = str.Split(' ')[0];
				rs.RA_d = double.Parse(str.Split(' ')[1].Replace("[", "").Replace("]", "").Replace("d", ""), ni);

				rs.Decl = strs[2].Trim();
				str = strs[2].Trim();
				rs.Decl = str.Split(' ')[0];
				rs.Decl_d = double.Parse(str.Split(' ')[1].Replace("[", "").Replace("]", "").Replace("d", ""), ni);

				// Bold tags are removed from the label.
				rs.Label = strs[3].Trim().Replace("<b>", "").Replace("</b>", "");

				ParseFilterMagn(strs[4], out rs.U, out rs.Uacc);
				ParseFilterMagn(strs[5], out rs.B, out rs.Bacc);
				ParseFilterMagn(strs[6], out rs.V, out rs.Vacc);
				ParseFilterMagn(strs[7], out rs.Rc, out rs.Rcacc);
				ParseFilterMagn(strs[8], out rs.Ic, out rs.Icacc);
				ParseFilterMagn(strs[9], out rs.J, out rs.Jacc);
				ParseFilterMagn(strs[10], out rs.H, out rs.Hacc);
				ParseFilterMagn(strs[11], out rs.K, out rs.Kacc);
				// Non-breaking space entities become spaces before trimming.
				rs.Comments = strs[12].Replace("&nbsp;", " ").Trim();

				return rs;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Only text before "&lt;sup&gt;" is read; a cell without "&lt;sup&gt;" leaves both outputs
		/// NaN. Example: "11.234 (0.045)&lt;sup&gt;…" splits into "11.234" and "(0.045)". The error
		/// is Substring(1, 6 - 1), i.e. "0.045", because ')' sits at index 6.
		/// </summary>
		private static void ParseFilterMagn(string str, out double U, out double Uacc)
		{
			NumberFormatInfo ni = new NumberFormatInfo();
			ni.NumberDecimalSeparator = ".";
			Uacc = double.NaN;
			U = double.NaN;
			//<sup><font size=-2><b><a href=http://www.aavso.org/vsp-finding-charts-uncertainties-identify>s.n</a></b></font></sup>
			int str_i = str.IndexOf("<sup>");
			if(str_i < 0)
				return;
			str = str.Substring(0, str_i);
			str = str.Trim();
			if(str == "-")
			{
				Uacc = 0;
				U = double.NaN;
				return;
			}
			if(str.Contains(" "))
			{
				string[] strs = str.Split(' ');
				U = double.Parse(strs[0], ni);
				Uacc = double.Parse(strs[1].Substring(1, strs[1].IndexOf(")") - 1), ni);
			}
			else
			{
				U = double.Parse(str, ni);
			}
		}
	}
}
