using System.Windows.Forms;

namespace PCtool
{
    /// <summary>
    /// ベリファイ結果ダイアログ。バッチ版では FormMainbat が生成するだけで表示しない。
    /// </summary>
    public class VerifyResult : Form
    {
    }
}
