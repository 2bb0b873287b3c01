// Stand-in for ir_load_loc.exe, the helper the wizard runs from its start folder to move the box's
// learned IR codes to and from a .lrn file (buttonLearnExport_Click / buttonLearnImport_Click):
//   ir_load_loc get_codes "file.lrn"   writes every learned device of the box into the file
//   ir_load_loc set_codes "file.lrn"   replaces the box's learned devices with the file's
// The box is the simulated box (stubs/SimulatedBox.cs, state file from BOX_STATE_FILE).
// Exit code: 0 done, 1 wrong arguments, 2 file missing or not a code set, 3 box not reachable.
//
// .lrn format (plain text, '#' starts a comment line):
//   [device <set> <sub>]                  one section per learned device
//   brand=<text>
//   model=<text>
//   category=<number>
//   key <key code> <size> <t1> <t2> ...   one line per learned key: the number of timings, then the
//                                         timings in microseconds
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using BoxStandIn;

namespace IrLoadLoc
{
	class Program
	{
		const int EXIT_OK = 0;
		const int EXIT_USAGE = 1;
		const int EXIT_FILE = 2;
		const int EXIT_BOX = 3;

		static int Main(string[] args)
		{
			AppDomain.CurrentDomain.AssemblyResolve += ResolveBesideProgram;
			if (args.Length != 2 || (args[0] != "get_codes" && args[0] != "set_codes"))
			{
				Console.Error.WriteLine("usage: ir_load_loc get_codes|set_codes \"file.lrn\"");
				return EXIT_USAGE;
			}
			try
			{
				return args[0] == "get_codes" ? GetCodes(args[1]) : SetCodes(args[1]);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("ir_load_loc: " + ex.Message);
				return EXIT_FILE;
			}
		}

		/// <summary>
		/// The wizard starts this program by a Windows path ("<start folder>\ir_load_loc.exe"), from
		/// which Mono takes the folder above as the program's own: the assemblies beside the program
		/// are looked for here.
		/// </summary>
		static Assembly ResolveBesideProgram(object sender, ResolveEventArgs e)
		{
			string strFolder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
			string strFile = Path.Combine(strFolder, new AssemblyName(e.Name).Name + ".dll");
			return File.Exists(strFile) ? Assembly.LoadFrom(strFile) : null;
		}

		static int GetCodes(string strFile)
		{
			List<LearnedDevice> devices = null;
			if (!SimulatedBox.Read(delegate (BoxState s) { devices = s.Learned; return SimulatedBox.IsReachable(s); }))
			{
				Console.Error.WriteLine("ir_load_loc: the box does not answer");
				return EXIT_BOX;
			}
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("# learned IR codes of the box");
			foreach (LearnedDevice device in devices)
			{
				sb.AppendLine("[device " + device.Set + " " + device.Sub + "]");
				sb.AppendLine("brand=" + device.Brand);
				sb.AppendLine("model=" + device.Model);
				sb.AppendLine("category=" + device.Category.ToString(CultureInfo.InvariantCulture));
				foreach (LearnedPattern pattern in device.Patterns)
					sb.AppendLine("key " + pattern.Key + " " + pattern.Size + " " + pattern.Pattern);
			}
			File.WriteAllText(strFile, sb.ToString());
			Console.WriteLine(devices.Count + " learned device(s) written to " + strFile);
			return EXIT_OK;
		}

		static int SetCodes(string strFile)
		{
			if (!File.Exists(strFile))
			{
				Console.Error.WriteLine("ir_load_loc: no file " + strFile);
				return EXIT_FILE;
			}
			List<LearnedDevice> devices = Parse(File.ReadAllLines(strFile));
			if (devices == null)
			{
				Console.Error.WriteLine("ir_load_loc: not a learned code set: " + strFile);
				return EXIT_FILE;
			}
			bool bDone = SimulatedBox.Change(delegate (BoxState s)
			{
				if (!SimulatedBox.IsReachable(s))
					return false;
				s.Learned = devices;
				return true;
			});
			if (!bDone)
			{
				Console.Error.WriteLine("ir_load_loc: the box does not answer");
				return EXIT_BOX;
			}
			Console.WriteLine(devices.Count + " learned device(s) loaded from " + strFile);
			return EXIT_OK;
		}

		/// <summary>
		/// Reads a .lrn file; null when a line does not fit the format.
		/// </summary>
		static List<LearnedDevice> Parse(string[] lines)
		{
			List<LearnedDevice> devices = new List<LearnedDevice>();
			LearnedDevice current = null;
			foreach (string strRaw in lines)
			{
				string strLine = strRaw.Trim();
				if (strLine.Length == 0 || strLine.StartsWith("#"))
					continue;
				if (strLine.StartsWith("[device ") && strLine.EndsWith("]"))
				{
					string[] parts = strLine.Substring(8, strLine.Length - 9).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					uint uSet, uSub;
					if (parts.Length != 2 || !uint.TryParse(parts[0], out uSet) || !uint.TryParse(parts[1], out uSub))
						return null;
					if (devices.Exists(delegate (LearnedDevice d) { return d.Set == uSet && d.Sub == uSub; }))
						return null;
					current = new LearnedDevice { Set = uSet, Sub = uSub };
					devices.Add(current);
					continue;
				}
				if (current == null)
					return null;
				if (strLine.StartsWith("brand="))
				{
					current.Brand = strLine.Substring(6);
				}
				else if (strLine.StartsWith("model="))
				{
					current.Model = strLine.Substring(6);
				}
				else if (strLine.StartsWith("category="))
				{
					int iCategory;
					if (!int.TryParse(strLine.Substring(9), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out iCategory))
						return null;
					current.Category = iCategory;
				}
				else if (strLine.StartsWith("key "))
				{
					string[] parts = strLine.Substring(4).Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
					uint uKey;
					int iSize;
					if (parts.Length != 3 || !uint.TryParse(parts[0], out uKey) || uKey == 0 || uKey > 0xFFFF
						|| !int.TryParse(parts[1], out iSize) || !SimulatedBox.IsPattern(parts[2], iSize))
						return null;
					string strPattern = string.Join(" ", parts[2].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
					current.Patterns.RemoveAll(delegate (LearnedPattern p) { return p.Key == uKey; });
					current.Patterns.Add(new LearnedPattern { Key = uKey, Size = iSize, Pattern = strPattern });
				}
				else
				{
					return null;
				}
			}
			foreach (LearnedDevice device in devices)
				device.Patterns.Sort(delegate (LearnedPattern a, LearnedPattern b) { return a.Key.CompareTo(b.Key); });
			return devices;
		}
	}
}
