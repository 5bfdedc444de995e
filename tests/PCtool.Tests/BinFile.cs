using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PCtool.Tests
{
    /// <summary>
    /// Writes a parameter file as Inport_BIN reads it: text lines in UTF-8, every byte less 0x02,
    /// each line closed by the bytes 11 and 8, then the sum of all those bytes as an int32.
    /// The rows are those of the resource table for the voltage, less the ones that the layout
    /// leaves out; each value is the row's minimum unless given.
    /// </summary>
    static class BinFile
    {
        public static string Root
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "src", "PCtool.csproj"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        public static byte[] Build(string name, string watt, string volt, string version, int layout,
            IDictionary<string, string> values = null)
        {
            var lines = new List<string> { "BRIDATO-PSTool", "定数一覧", "No,定数名,単位,設定値,最小値,最大値" };
            var table = File.ReadAllText(Path.Combine(Root, "src", "Resources", "Param" + volt + "_utf8.csv"))
                .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(2);
            foreach (var f in table.Select(row => row.Split(',')))
            {
                int no = int.Parse(f[0].Substring(2));
                if ((layout == 0 && no == 180)
                    || (layout != 2 && layout != 4 && no >= 520 && no <= 535)
                    || ((layout == 2 || layout == 4) && no >= 501 && no <= 504)
                    || (layout != 3 && layout != 4 && (no == 43 || no == 410)))
                {
                    continue;
                }
                string value;
                if (values == null || !values.TryGetValue(f[0], out value)) value = f[4];
                lines.Add(string.Join(",", f[0], f[1], f[2], value, f[4], f[5]));
            }
            lines.AddRange(new[] { "アラーム履歴", "No,アラーム名,入力端子状態,出力端子状態" });
            lines.AddRange(Enumerable.Range(1, 10).Select(i => i + ",―,―,―"));
            lines.AddRange(new[] { "ドライバソフトウェアバージョン", version, "ドライバ型式", name,
                "ドライバ容量・入力電圧", watt, volt, "コメント", "出力日時", "20260801120000" });

            var file = new List<byte>();
            foreach (var line in lines)
            {
                file.AddRange(Encoding.UTF8.GetBytes(line).Select(b => (byte)(b - 0x02)));
                file.Add(11);
                file.Add(8);
            }
            file.AddRange(BitConverter.GetBytes(file.Sum(b => b)));
            return file.ToArray();
        }
    }
}
