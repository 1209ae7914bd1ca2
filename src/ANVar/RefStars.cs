/*
 * Gathers a target star and its comparison stars from an AAVSO sequence, either from a VSP web
 * page (ParseVSP) or from a saved text file (ParseFile). Both parsers start a new refstars list
 * and fill Var, chart, RA and Decl. RA_d is stored in hours, Decl_d in degrees. Find searches the
 * list, so it needs a parse to have run first, because refstars is null until then.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ANVar
{
	public class RefStars
	{
		public string filename;
		public string chart;
		public string Var;
		public string RA;
		public string Decl;
		public double RA_d;
		public double Decl_d;
		public List<RefStar> refstars;

		/// <summary>
		/// Expects Decl in "d:m:s" form and joins the three parts with degree, minute and second
		/// marks.
		/// </summary>
		public string Decl2
		{
			get
			{
				string[] Decls = Decl.Split(':');
				return Decls[0] + "° " + Decls[1]  + "' " + Decls[2] + "\"";
			}
		}

		public RefStars()
		{ 
		}

		public RefStars(string Filename)
		{
			this.filename = Filename;
		}

		public void ParseVSP(string res)
		{
			// Everything before the "Field Photometry" heading is dropped; without the heading the
			// list stays empty and Var stays null.
			int res_i = res.IndexOf("Field Photometry");
			refstars = new List<RefStar>();
			if (res_i == -1)
			{
				return;
			}
			res = res.Substring(res_i);
			// Formatting tags are stripped so each star row is left as cells separated only by
			// "</td>", the form ParseLine2 splits on.
			res = res.Replace("<font color=#800000>", "");
			res = res.Replace("</font>", "").Replace("</tr>", "").Replace("<tr>", "").Replace("\t", "");
			res = res.Replace("<td align=center>", "").Replace("<font size=-1>", "");
			res = res.Replace("</b>", "");
			res = res.Replace("<b>", "");
			res = res.Replace("<font color=red>", "");

			string[] lines = res.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

			// The first line is the heading; both the single- and double-spaced "for" forms are
			// removed to leave the star name.
			Var = lines[0].Replace("Field Photometry for ", "").Replace("Field Photometry  for ", "").Replace(" From the AAVSO Variable Star Database", "").Trim();

			for (int i = 0; i < lines.Length; i++)
			{
				// Only rows containing "<sup>" are taken as star rows, because every magnitude
				// cell carries that marker; rows that fail to parse are skipped.
				if(lines[i].Contains("<sup>"))
				{
					RefStar rs = RefStar.ParseLine2(lines[i]);
					if(rs != null)
						refstars.Add(rs);
				}
				if (lines[i].Contains("Report this sequence as:"))
				{
					chart = lines[i].Substring(lines[i].IndexOf("Report this sequence as:"));
					chart = chart.Replace("Report this sequence as:", "").Trim();
					// Keeps only the first word after the phrase as the chart identifier.
					chart = chart.Substring(0, chart.IndexOf(" "));
				}
				if(lines[i].Contains("Data includes all"))
				{
					string str;
					string[] strs;
					// This line holds both target coordinates, e.g. "RA: 05:12:30 (78.125)" gives
					// RA "05:12:30" and RA_d 78.125 / 15 = 5.2083 hours.
					int lines_i = lines[i].IndexOf("RA: ");
					lines[i] = lines[i].Substring(lines_i);
					str = lines[i].Replace("RA:", "").Trim();
					strs = str.Split(' ');
					RA = strs[0];
					RA_d = double.Parse(strs[1].Replace("(", "").Replace(")", ""));
					RA_d /= 15;

					lines_i = lines[i].IndexOf("Decl.: ");
					lines[i] = lines[i].Substring(lines_i);
					str = lines[i].Replace("Decl.:", "").Trim();
					strs = str.Split(' ');
					Decl = strs[0];
					// The Decl value ends the sentence, so ")." is stripped along with "(".
					Decl_d = double.Parse(strs[1].Replace("(", "").Replace(").", ""));
				}
			}
		}

		/// <summary>
		/// Reads the file line by line, trims spaces and routes each line by its prefix to the
		/// matching header field. Lines starting with ";" or "AUID", and empty lines, are skipped;
		/// all other lines go to ParseLine. Any exception returns false, keeping whatever was
		/// already parsed.
		/// </summary>
		public bool ParseFile(string Filename)
		{
			this.filename = Filename;
			refstars = new List<RefStar>();
			string line;
			string str;
			string[] strs;
			int i;

			try
			{
				using (System.IO.StreamReader sr = new StreamReader(Filename))
				{
					while (true)
					{
						line = sr.ReadLine();
						if (line == null)
							break;

						line = line.Trim(' ');
						if (line.StartsWith("chart:"))
						{
							chart = line.Replace("chart:", "").Trim();
						}
						else if (line.StartsWith("Report this sequence as: "))
						{
							chart = line.Replace("Report this sequence as: ", "").Split(' ')[0];
						}
						else if (line.StartsWith("Report this sequence as "))
						{
							chart = line.Replace("Report this sequence as ", "").Split(' ')[0];
						}
						else if (line.StartsWith("Field Photometry for "))
						{
							Var = line.Replace("Field Photometry for ", "").Replace(" From the AAVSO Variable Star Database", "");
						}
						else if (line.StartsWith("Var:"))
						{
							Var = line.Replace("Var:", "").Trim();
						}
						else if (line.StartsWith("Data includes"))
						{
							i = line.IndexOf("RA: ");
							line = line.Substring(i);
							str = line.Replace("RA:", "").Trim();
							strs = str.Split(' ');
							RA = strs[0];
							RA_d = double.Parse(strs[1].Replace("(", "").Replace(")", ""));
							// Converts degrees to hours, as in ParseVSP.
							RA_d /= 15;

							i = line.IndexOf("Decl.: ");
							line = line.Substring(i);
							str = line.Replace("Decl.:", "").Trim();
							strs = str.Split(' ');
							Decl = strs[0];
							Decl_d = double.Parse(strs[1].Replace("(", "").Replace(").", ""));
						}
						else if (line.StartsWith("RA:"))
						{
							str = line.Replace("RA:", "").Trim();
							strs = str.Split(' ');
							RA = strs[0];
							RA_d = double.Parse(strs[1].Replace("(", "").Replace(")", ""));
							RA_d /= 15;
						}
						else if (line.StartsWith("Decl.:"))
						{
							str = line.Replace("Decl.:", "").Trim();
							strs = str.Split(' ');
							Decl = strs[0];
							Decl_d = double.Parse(strs[1].Replace("(", "").Replace(")", ""));
						}
						else if (!line.StartsWith(";") && !line.StartsWith("AUID") && !line.Equals(""))
						{
							RefStar rs = RefStar.ParseLine(line);
							if(rs != null)
								refstars.Add(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("The file could not be read:");
				Console.WriteLine(e.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the first star whose RA_d / 15 and Decl_d both lie within 1/3600 of the
		/// arguments, so RA is given in hours and Decl in degrees. For example, RA 5.20834 matches
		/// a star with RA_d 78.125, because 5.20833 is within 0.00028.
		/// </summary>
		public RefStar Find(double RA, double Decl)
		{
			//constants for accuracies
			const double RAAcc = 1.0 / 3600;
			const double DeclAcc = 1.0 / 3600;
			double dRA;
			double dDecl;

			foreach(RefStar rs in refstars)
			{
				dRA = Math.Abs(RA - rs.RA_d / 15);
				dDecl = Math.Abs(Decl - rs.Decl_d);
				if(dRA < RAAcc && dDecl < DeclAcc)
				{
					return rs;
				}
			}
			return null;
		}
	}
}
