#pragma warning disable 1591

namespace PCtool.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PCtool.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、
        ///   すべての検索リソースの現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string LngCBKCmd01 {
            get {
                return ResourceManager.GetString("LngCBKCmd01", resourceCulture);
            }
        }

        internal static string LngCBKCmd02 {
            get {
                return ResourceManager.GetString("LngCBKCmd02", resourceCulture);
            }
        }

        internal static string LngCBKCmd03 {
            get {
                return ResourceManager.GetString("LngCBKCmd03", resourceCulture);
            }
        }
        
        internal static string LngCBKIS11 {
            get {
                return ResourceManager.GetString("LngCBKIS11", resourceCulture);
            }
        }

        internal static string LngCBKIS12 {
            get {
                return ResourceManager.GetString("LngCBKIS12", resourceCulture);
            }
        }

        internal static string LngCBKIS13 {
            get {
                return ResourceManager.GetString("LngCBKIS13", resourceCulture);
            }
        }

        internal static string LngCBKIS14 {
            get {
                return ResourceManager.GetString("LngCBKIS14", resourceCulture);
            }
        }

        internal static string LngCBKIS15 {
            get {
                return ResourceManager.GetString("LngCBKIS15", resourceCulture);
            }
        }

        internal static string LngCBKIS16 {
            get {
                return ResourceManager.GetString("LngCBKIS16", resourceCulture);
            }
        }

        internal static string LngCBKIS17 {
            get {
                return ResourceManager.GetString("LngCBKIS17", resourceCulture);
            }
        }

        internal static string LngCBKIS18 {
            get {
                return ResourceManager.GetString("LngCBKIS18", resourceCulture);
            }
        }

        internal static string LngCBKIS21 {
            get {
                return ResourceManager.GetString("LngCBKIS21", resourceCulture);
            }
        }

        internal static string LngCBKIS22 {
            get {
                return ResourceManager.GetString("LngCBKIS22", resourceCulture);
            }
        }

        internal static string LngCBKIS23 {
            get {
                return ResourceManager.GetString("LngCBKIS23", resourceCulture);
            }
        }

        internal static string LngCBKIS24 {
            get {
                return ResourceManager.GetString("LngCBKIS24", resourceCulture);
            }
        }

        internal static string LngCBKIS25 {
            get {
                return ResourceManager.GetString("LngCBKIS25", resourceCulture);
            }
        }

        internal static string LngCBKIS26 {
            get {
                return ResourceManager.GetString("LngCBKIS26", resourceCulture);
            }
        }

        internal static string LngCBKIS27 {
            get {
                return ResourceManager.GetString("LngCBKIS27", resourceCulture);
            }
        }

        internal static string LngCBKIS28 {
            get {
                return ResourceManager.GetString("LngCBKIS28", resourceCulture);
            }
        }

        internal static string LngCBKIS31 {
            get {
                return ResourceManager.GetString("LngCBKIS31", resourceCulture);
            }
        }

        internal static string LngCBKIS32 {
            get {
                return ResourceManager.GetString("LngCBKIS32", resourceCulture);
            }
        }

        internal static string LngCBKIS33 {
            get {
                return ResourceManager.GetString("LngCBKIS33", resourceCulture);
            }
        }

        internal static string LngCBKIS34 {
            get {
                return ResourceManager.GetString("LngCBKIS34", resourceCulture);
            }
        }

        internal static string LngCBKIS35 {
            get {
                return ResourceManager.GetString("LngCBKIS35", resourceCulture);
            }
        }

        internal static string LngCBKIS36 {
            get {
                return ResourceManager.GetString("LngCBKIS36", resourceCulture);
            }
        }

        internal static string LngCBKIS37 {
            get {
                return ResourceManager.GetString("LngCBKIS37", resourceCulture);
            }
        }

        internal static string LngCBKIS38 {
            get {
                return ResourceManager.GetString("LngCBKIS38", resourceCulture);
            }
        }
                
        internal static string LngCBKMon01 {
            get {
                return ResourceManager.GetString("LngCBKMon01", resourceCulture);
            }
        }

        internal static string LngCBKMon02 {
            get {
                return ResourceManager.GetString("LngCBKMon02", resourceCulture);
            }
        }

        internal static string LngCBKMon03 {
            get {
                return ResourceManager.GetString("LngCBKMon03", resourceCulture);
            }
        }

        internal static string LngCBKMon04 {
            get {
                return ResourceManager.GetString("LngCBKMon04", resourceCulture);
            }
        }

        internal static string LngCBKMon05 {
            get {
                return ResourceManager.GetString("LngCBKMon05", resourceCulture);
            }
        }

        internal static string LngCBKMon06 {
            get {
                return ResourceManager.GetString("LngCBKMon06", resourceCulture);
            }
        }

        internal static string LngCBKMon07 {
            get {
                return ResourceManager.GetString("LngCBKMon07", resourceCulture);
            }
        }

        internal static string LngCBKMon08 {
            get {
                return ResourceManager.GetString("LngCBKMon08", resourceCulture);
            }
        }

        internal static string LngCBKMon09 {
            get {
                return ResourceManager.GetString("LngCBKMon09", resourceCulture);
            }
        }

        internal static string LngCBKMon10 {
            get {
                return ResourceManager.GetString("LngCBKMon10", resourceCulture);
            }
        }

        internal static string LngCBKMon11 {
            get {
                return ResourceManager.GetString("LngCBKMon11", resourceCulture);
            }
        }

        internal static string LngCBKMon12 {
            get {
                return ResourceManager.GetString("LngCBKMon12", resourceCulture);
            }
        }

        internal static string LngCBKMon13 {
            get {
                return ResourceManager.GetString("LngCBKMon13", resourceCulture);
            }
        }

        internal static string LngCBKMon14 {
            get {
                return ResourceManager.GetString("LngCBKMon14", resourceCulture);
            }
        }

        internal static string LngCBKMon15 {
            get {
                return ResourceManager.GetString("LngCBKMon15", resourceCulture);
            }
        }

        internal static string LngCBKMon16 {
            get {
                return ResourceManager.GetString("LngCBKMon16", resourceCulture);
            }
        }

        internal static string LngCBKOR11 {
            get {
                return ResourceManager.GetString("LngCBKOR11", resourceCulture);
            }
        }

        internal static string LngCBKOR12 {
            get {
                return ResourceManager.GetString("LngCBKOR12", resourceCulture);
            }
        }

        internal static string LngCBKOR13 {
            get {
                return ResourceManager.GetString("LngCBKOR13", resourceCulture);
            }
        }

        internal static string LngCBKOR14 {
            get {
                return ResourceManager.GetString("LngCBKOR14", resourceCulture);
            }
        }

        internal static string LngCBKOR15 {
            get {
                return ResourceManager.GetString("LngCBKOR15", resourceCulture);
            }
        }

        internal static string LngCBKOR16 {
            get {
                return ResourceManager.GetString("LngCBKOR16", resourceCulture);
            }
        }

        internal static string LngCBKOR17 {
            get {
                return ResourceManager.GetString("LngCBKOR17", resourceCulture);
            }
        }

        internal static string LngCBKOR18 {
            get {
                return ResourceManager.GetString("LngCBKOR18", resourceCulture);
            }
        }

        internal static string LngCBKOR21 {
            get {
                return ResourceManager.GetString("LngCBKOR21", resourceCulture);
            }
        }

        internal static string LngCBKOR22 {
            get {
                return ResourceManager.GetString("LngCBKOR22", resourceCulture);
            }
        }

        internal static string LngCBKOR23 {
            get {
                return ResourceManager.GetString("LngCBKOR23", resourceCulture);
            }
        }

        internal static string LngCBKOR24 {
            get {
                return ResourceManager.GetString("LngCBKOR24", resourceCulture);
            }
        }

        internal static string LngCBKOR25 {
            get {
                return ResourceManager.GetString("LngCBKOR25", resourceCulture);
            }
        }

        internal static string LngCBKOR26 {
            get {
                return ResourceManager.GetString("LngCBKOR26", resourceCulture);
            }
        }

        internal static string LngCBKOR27 {
            get {
                return ResourceManager.GetString("LngCBKOR27", resourceCulture);
            }
        }

        internal static string LngCBKOR28 {
            get {
                return ResourceManager.GetString("LngCBKOR28", resourceCulture);
            }
        }

        internal static string LngCBKOR31 {
            get {
                return ResourceManager.GetString("LngCBKOR31", resourceCulture);
            }
        }

        internal static string LngCBKOR32 {
            get {
                return ResourceManager.GetString("LngCBKOR32", resourceCulture);
            }
        }

        internal static string LngCBKOR33 {
            get {
                return ResourceManager.GetString("LngCBKOR33", resourceCulture);
            }
        }

        internal static string LngCBKOR34 {
            get {
                return ResourceManager.GetString("LngCBKOR34", resourceCulture);
            }
        }

        internal static string LngCBKOR35 {
            get {
                return ResourceManager.GetString("LngCBKOR35", resourceCulture);
            }
        }

        internal static string LngCBKOR36 {
            get {
                return ResourceManager.GetString("LngCBKOR36", resourceCulture);
            }
        }

        internal static string LngCBKOR37 {
            get {
                return ResourceManager.GetString("LngCBKOR37", resourceCulture);
            }
        }

        internal static string LngCBKOR38 {
            get {
                return ResourceManager.GetString("LngCBKOR38", resourceCulture);
            }
        }

        internal static string LngCMNBtnCBK {
            get {
                return ResourceManager.GetString("LngCMNBtnCBK", resourceCulture);
            }
        }

        internal static string LngCMNBtnEX {
            get {
                return ResourceManager.GetString("LngCMNBtnEX", resourceCulture);
            }
        }

        internal static string LngCMNBtnPRK {
            get {
                return ResourceManager.GetString("LngCMNBtnPRK", resourceCulture);
            }
        }

        internal static string LngCMNBtnTS {
            get {
                return ResourceManager.GetString("LngCMNBtnTS", resourceCulture);
            }
        }

        internal static string LngCMNCmbK {
            get {
                return ResourceManager.GetString("LngCMNCmbK", resourceCulture);
            }
        }
        
        internal static string LngCMNCmbOP {
            get {
                return ResourceManager.GetString("LngCMNCmbOP", resourceCulture);
            }
        }

        internal static string LngCMNCmbPC {
            get {
                return ResourceManager.GetString("LngCMNCmbPC", resourceCulture);
            }
        }

        internal static string LngCommand {
            get {
                return ResourceManager.GetString("LngCommand", resourceCulture);
            }
        }
        
        internal static string LngConnect {
            get {
                return ResourceManager.GetString("LngConnect", resourceCulture);
            }
        }
        
        internal static string LngDisconnect {
            get {
                return ResourceManager.GetString("LngDisconnect", resourceCulture);
            }
        }
        
        internal static string LngHigh {
            get {
                return ResourceManager.GetString("LngHigh", resourceCulture);
            }
        }
        
        internal static string LngLogStart {
            get {
                return ResourceManager.GetString("LngLogStart", resourceCulture);
            }
        }
        
        internal static string LngLogStop {
            get {
                return ResourceManager.GetString("LngLogStop", resourceCulture);
            }
        }
        
        internal static string LngLow {
            get {
                return ResourceManager.GetString("LngLow", resourceCulture);
            }
        }
        
        internal static string LngMonitor {
            get {
                return ResourceManager.GetString("LngMonitor", resourceCulture);
            }
        }

        internal static string LngPRKCmd01 {
            get {
                return ResourceManager.GetString("LngPRKCmd01", resourceCulture);
            }
        }

        internal static string LngPRKCmd02 {
            get {
                return ResourceManager.GetString("LngPRKCmd02", resourceCulture);
            }
        }

        internal static string LngPRKCmd03 {
            get {
                return ResourceManager.GetString("LngPRKCmd03", resourceCulture);
            }
        }
        
        internal static string LngPRKCmd08 {
            get {
                return ResourceManager.GetString("LngPRKCmd08", resourceCulture);
            }
        }

        internal static string LngPRKCmd09 {
            get {
                return ResourceManager.GetString("LngPRKCmd09", resourceCulture);
            }
        }
        
        internal static string LngPRKCmdHint08 {
            get {
                return ResourceManager.GetString("LngPRKCmdHint08", resourceCulture);
            }
        }

        internal static string LngPRKCmdHint09 {
            get {
                return ResourceManager.GetString("LngPRKCmdHint09", resourceCulture);
            }
        }

        internal static string LngPRKIS11 {
            get {
                return ResourceManager.GetString("LngPRKIS11", resourceCulture);
            }
        }

        internal static string LngPRKIS12 {
            get {
                return ResourceManager.GetString("LngPRKIS12", resourceCulture);
            }
        }

        internal static string LngPRKIS13 {
            get {
                return ResourceManager.GetString("LngPRKIS13", resourceCulture);
            }
        }

        internal static string LngPRKIS14 {
            get {
                return ResourceManager.GetString("LngPRKIS14", resourceCulture);
            }
        }

        internal static string LngPRKIS15 {
            get {
                return ResourceManager.GetString("LngPRKIS15", resourceCulture);
            }
        }

        internal static string LngPRKIS16 {
            get {
                return ResourceManager.GetString("LngPRKIS16", resourceCulture);
            }
        }

        internal static string LngPRKIS17 {
            get {
                return ResourceManager.GetString("LngPRKIS17", resourceCulture);
            }
        }

        internal static string LngPRKIS18 {
            get {
                return ResourceManager.GetString("LngPRKIS18", resourceCulture);
            }
        }

        internal static string LngPRKIS21 {
            get {
                return ResourceManager.GetString("LngPRKIS21", resourceCulture);
            }
        }

        internal static string LngPRKIS22 {
            get {
                return ResourceManager.GetString("LngPRKIS22", resourceCulture);
            }
        }

        internal static string LngPRKIS23 {
            get {
                return ResourceManager.GetString("LngPRKIS23", resourceCulture);
            }
        }

        internal static string LngPRKIS24 {
            get {
                return ResourceManager.GetString("LngPRKIS24", resourceCulture);
            }
        }

        internal static string LngPRKIS25 {
            get {
                return ResourceManager.GetString("LngPRKIS25", resourceCulture);
            }
        }

        internal static string LngPRKIS26 {
            get {
                return ResourceManager.GetString("LngPRKIS26", resourceCulture);
            }
        }

        internal static string LngPRKIS27 {
            get {
                return ResourceManager.GetString("LngPRKIS27", resourceCulture);
            }
        }

        internal static string LngPRKIS28 {
            get {
                return ResourceManager.GetString("LngPRKIS28", resourceCulture);
            }
        }

        internal static string LngPRKIS31 {
            get {
                return ResourceManager.GetString("LngPRKIS31", resourceCulture);
            }
        }

        internal static string LngPRKIS32 {
            get {
                return ResourceManager.GetString("LngPRKIS32", resourceCulture);
            }
        }

        internal static string LngPRKIS33 {
            get {
                return ResourceManager.GetString("LngPRKIS33", resourceCulture);
            }
        }

        internal static string LngPRKIS34 {
            get {
                return ResourceManager.GetString("LngPRKIS34", resourceCulture);
            }
        }

        internal static string LngPRKIS35 {
            get {
                return ResourceManager.GetString("LngPRKIS35", resourceCulture);
            }
        }

        internal static string LngPRKIS36 {
            get {
                return ResourceManager.GetString("LngPRKIS36", resourceCulture);
            }
        }

        internal static string LngPRKIS37 {
            get {
                return ResourceManager.GetString("LngPRKIS37", resourceCulture);
            }
        }

        internal static string LngPRKIS38 {
            get {
                return ResourceManager.GetString("LngPRKIS38", resourceCulture);
            }
        }
        
        internal static string LngPRKMon01 {
            get {
                return ResourceManager.GetString("LngPRKMon01", resourceCulture);
            }
        }

        internal static string LngPRKMon02 {
            get {
                return ResourceManager.GetString("LngPRKMon02", resourceCulture);
            }
        }

        internal static string LngPRKMon03 {
            get {
                return ResourceManager.GetString("LngPRKMon03", resourceCulture);
            }
        }

        internal static string LngPRKMon04 {
            get {
                return ResourceManager.GetString("LngPRKMon04", resourceCulture);
            }
        }

        internal static string LngPRKMon05 {
            get {
                return ResourceManager.GetString("LngPRKMon05", resourceCulture);
            }
        }
        
        internal static string LngPRKMon18 {
            get {
                return ResourceManager.GetString("LngPRKMon18", resourceCulture);
            }
        }

        internal static string LngPRKMon19 {
            get {
                return ResourceManager.GetString("LngPRKMon19", resourceCulture);
            }
        }
        
        internal static string LngPRKMonHint18 {
            get {
                return ResourceManager.GetString("LngPRKMonHint18", resourceCulture);
            }
        }

        internal static string LngPRKMonHint19 {
            get {
                return ResourceManager.GetString("LngPRKMonHint19", resourceCulture);
            }
        }

        internal static string LngPRKOR11 {
            get {
                return ResourceManager.GetString("LngPRKOR11", resourceCulture);
            }
        }

        internal static string LngPRKOR12 {
            get {
                return ResourceManager.GetString("LngPRKOR12", resourceCulture);
            }
        }

        internal static string LngPRKOR13 {
            get {
                return ResourceManager.GetString("LngPRKOR13", resourceCulture);
            }
        }

        internal static string LngPRKOR14 {
            get {
                return ResourceManager.GetString("LngPRKOR14", resourceCulture);
            }
        }

        internal static string LngPRKOR15 {
            get {
                return ResourceManager.GetString("LngPRKOR15", resourceCulture);
            }
        }

        internal static string LngPRKOR16 {
            get {
                return ResourceManager.GetString("LngPRKOR16", resourceCulture);
            }
        }

        internal static string LngPRKOR17 {
            get {
                return ResourceManager.GetString("LngPRKOR17", resourceCulture);
            }
        }

        internal static string LngPRKOR18 {
            get {
                return ResourceManager.GetString("LngPRKOR18", resourceCulture);
            }
        }

        internal static string LngPRKOR21 {
            get {
                return ResourceManager.GetString("LngPRKOR21", resourceCulture);
            }
        }

        internal static string LngPRKOR22 {
            get {
                return ResourceManager.GetString("LngPRKOR22", resourceCulture);
            }
        }

        internal static string LngPRKOR23 {
            get {
                return ResourceManager.GetString("LngPRKOR23", resourceCulture);
            }
        }

        internal static string LngPRKOR24 {
            get {
                return ResourceManager.GetString("LngPRKOR24", resourceCulture);
            }
        }

        internal static string LngPRKOR25 {
            get {
                return ResourceManager.GetString("LngPRKOR25", resourceCulture);
            }
        }

        internal static string LngPRKOR26 {
            get {
                return ResourceManager.GetString("LngPRKOR26", resourceCulture);
            }
        }

        internal static string LngPRKOR27 {
            get {
                return ResourceManager.GetString("LngPRKOR27", resourceCulture);
            }
        }

        internal static string LngPRKOR28 {
            get {
                return ResourceManager.GetString("LngPRKOR28", resourceCulture);
            }
        }

        internal static string LngPRKOR31 {
            get {
                return ResourceManager.GetString("LngPRKOR31", resourceCulture);
            }
        }

        internal static string LngPRKOR32 {
            get {
                return ResourceManager.GetString("LngPRKOR32", resourceCulture);
            }
        }

        internal static string LngPRKOR33 {
            get {
                return ResourceManager.GetString("LngPRKOR33", resourceCulture);
            }
        }

        internal static string LngPRKOR34 {
            get {
                return ResourceManager.GetString("LngPRKOR34", resourceCulture);
            }
        }

        internal static string LngPRKOR35 {
            get {
                return ResourceManager.GetString("LngPRKOR35", resourceCulture);
            }
        }

        internal static string LngPRKOR36 {
            get {
                return ResourceManager.GetString("LngPRKOR36", resourceCulture);
            }
        }

        internal static string LngPRKOR37 {
            get {
                return ResourceManager.GetString("LngPRKOR37", resourceCulture);
            }
        }

        internal static string LngPRKOR38 {
            get {
                return ResourceManager.GetString("LngPRKOR38", resourceCulture);
            }
        }

        internal static string LngTabCtrlCBKensa {
            get {
                return ResourceManager.GetString("LngTabCtrlCBKensa", resourceCulture);
            }
        }

        internal static string LngTabCtrlCommon {
            get {
                return ResourceManager.GetString("LngTabCtrlCommon", resourceCulture);
            }
        }

        internal static string LngTabCtrlNormal {
            get {
                return ResourceManager.GetString("LngTabCtrlNormal", resourceCulture);
            }
        }

        internal static string LngTabCtrlPRKensa {
            get {
                return ResourceManager.GetString("LngTabCtrlPRKensa", resourceCulture);
            }
        }

        internal static string LngTabCtrlTest {
            get {
                return ResourceManager.GetString("LngTabCtrlTest", resourceCulture);
            }
        }

        internal static string LngTSTCmd01 {
            get {
                return ResourceManager.GetString("LngTSTCmd01", resourceCulture);
            }
        }

        internal static string LngTSTCmd02 {
            get {
                return ResourceManager.GetString("LngTSTCmd02", resourceCulture);
            }
        }

        internal static string LngTSTCmd03 {
            get {
                return ResourceManager.GetString("LngTSTCmd03", resourceCulture);
            }
        }
        
        internal static string LngTSTCmd04 {
            get {
                return ResourceManager.GetString("LngTSTCmd04", resourceCulture);
            }
        }

        internal static string LngTSTCmd05 {
            get {
                return ResourceManager.GetString("LngTSTCmd05", resourceCulture);
            }
        }

        internal static string LngTSTCmd06 {
            get {
                return ResourceManager.GetString("LngTSTCmd06", resourceCulture);
            }
        }

        internal static string LngTSTCmd07 {
            get {
                return ResourceManager.GetString("LngTSTCmd07", resourceCulture);
            }
        }

        internal static string LngTSTCmd08 {
            get {
                return ResourceManager.GetString("LngTSTCmd08", resourceCulture);
            }
        }

        internal static string LngTSTCmd09 {
            get {
                return ResourceManager.GetString("LngTSTCmd09", resourceCulture);
            }
        }

        internal static string LngTSTCmd10 {
            get {
                return ResourceManager.GetString("LngTSTCmd10", resourceCulture);
            }
        }

        internal static string LngTSTCmd11 {
            get {
                return ResourceManager.GetString("LngTSTCmd11", resourceCulture);
            }
        }

        internal static string LngTSTIS11 {
            get {
                return ResourceManager.GetString("LngTSTIS11", resourceCulture);
            }
        }

        internal static string LngTSTIS12 {
            get {
                return ResourceManager.GetString("LngTSTIS12", resourceCulture);
            }
        }

        internal static string LngTSTIS13 {
            get {
                return ResourceManager.GetString("LngTSTIS13", resourceCulture);
            }
        }

        internal static string LngTSTIS14 {
            get {
                return ResourceManager.GetString("LngTSTIS14", resourceCulture);
            }
        }

        internal static string LngTSTIS15 {
            get {
                return ResourceManager.GetString("LngTSTIS15", resourceCulture);
            }
        }

        internal static string LngTSTIS16 {
            get {
                return ResourceManager.GetString("LngTSTIS16", resourceCulture);
            }
        }

        internal static string LngTSTIS17 {
            get {
                return ResourceManager.GetString("LngTSTIS17", resourceCulture);
            }
        }

        internal static string LngTSTIS18 {
            get {
                return ResourceManager.GetString("LngTSTIS18", resourceCulture);
            }
        }

        internal static string LngTSTIS21 {
            get {
                return ResourceManager.GetString("LngTSTIS21", resourceCulture);
            }
        }

        internal static string LngTSTIS22 {
            get {
                return ResourceManager.GetString("LngTSTIS22", resourceCulture);
            }
        }

        internal static string LngTSTIS23 {
            get {
                return ResourceManager.GetString("LngTSTIS23", resourceCulture);
            }
        }

        internal static string LngTSTIS24 {
            get {
                return ResourceManager.GetString("LngTSTIS24", resourceCulture);
            }
        }

        internal static string LngTSTIS25 {
            get {
                return ResourceManager.GetString("LngTSTIS25", resourceCulture);
            }
        }

        internal static string LngTSTIS26 {
            get {
                return ResourceManager.GetString("LngTSTIS26", resourceCulture);
            }
        }

        internal static string LngTSTIS27 {
            get {
                return ResourceManager.GetString("LngTSTIS27", resourceCulture);
            }
        }

        internal static string LngTSTIS28 {
            get {
                return ResourceManager.GetString("LngTSTIS28", resourceCulture);
            }
        }

        internal static string LngTSTIS31 {
            get {
                return ResourceManager.GetString("LngTSTIS31", resourceCulture);
            }
        }

        internal static string LngTSTIS32 {
            get {
                return ResourceManager.GetString("LngTSTIS32", resourceCulture);
            }
        }

        internal static string LngTSTIS33 {
            get {
                return ResourceManager.GetString("LngTSTIS33", resourceCulture);
            }
        }

        internal static string LngTSTIS34 {
            get {
                return ResourceManager.GetString("LngTSTIS34", resourceCulture);
            }
        }

        internal static string LngTSTIS35 {
            get {
                return ResourceManager.GetString("LngTSTIS35", resourceCulture);
            }
        }

        internal static string LngTSTIS36 {
            get {
                return ResourceManager.GetString("LngTSTIS36", resourceCulture);
            }
        }

        internal static string LngTSTIS37 {
            get {
                return ResourceManager.GetString("LngTSTIS37", resourceCulture);
            }
        }

        internal static string LngTSTIS38 {
            get {
                return ResourceManager.GetString("LngTSTIS38", resourceCulture);
            }
        }

        internal static string LngTSTMon01 {
            get {
                return ResourceManager.GetString("LngTSTMon01", resourceCulture);
            }
        }

        internal static string LngTSTMon02 {
            get {
                return ResourceManager.GetString("LngTSTMon02", resourceCulture);
            }
        }

        internal static string LngTSTMon03 {
            get {
                return ResourceManager.GetString("LngTSTMon03", resourceCulture);
            }
        }
        
        internal static string LngTSTMon04 {
            get {
                return ResourceManager.GetString("LngTSTMon04", resourceCulture);
            }
        }

        internal static string LngTSTMon05 {
            get {
                return ResourceManager.GetString("LngTSTMon05", resourceCulture);
            }
        }
        
        internal static string LngTSTMon06 {
            get {
                return ResourceManager.GetString("LngTSTMon06", resourceCulture);
            }
        }

        internal static string LngTSTMon07 {
            get {
                return ResourceManager.GetString("LngTSTMon07", resourceCulture);
            }
        }

        internal static string LngTSTMon08 {
            get {
                return ResourceManager.GetString("LngTSTMon08", resourceCulture);
            }
        }

        internal static string LngTSTMon09 {
            get {
                return ResourceManager.GetString("LngTSTMon09", resourceCulture);
            }
        }

        internal static string LngTSTMon10 {
            get {
                return ResourceManager.GetString("LngTSTMon10", resourceCulture);
            }
        }
        
        internal static string LngTSTMon11 {
            get {
                return ResourceManager.GetString("LngTSTMon11", resourceCulture);
            }
        }

        internal static string LngTSTMon12 {
            get {
                return ResourceManager.GetString("LngTSTMon12", resourceCulture);
            }
        }

        internal static string LngTSTMon13 {
            get {
                return ResourceManager.GetString("LngTSTMon13", resourceCulture);
            }
        }

        internal static string LngTSTMon14 {
            get {
                return ResourceManager.GetString("LngTSTMon14", resourceCulture);
            }
        }

        internal static string LngTSTMon15 {
            get {
                return ResourceManager.GetString("LngTSTMon15", resourceCulture);
            }
        }

        internal static string LngTSTMon16 {
            get {
                return ResourceManager.GetString("LngTSTMon16", resourceCulture);
            }
        }

        internal static string LngTSTMon17 {
            get {
                return ResourceManager.GetString("LngTSTMon17", resourceCulture);
            }
        }
        
        internal static string LngTSTMon18 {
            get {
                return ResourceManager.GetString("LngTSTMon18", resourceCulture);
            }
        }

        internal static string LngTSTMon19 {
            get {
                return ResourceManager.GetString("LngTSTMon19", resourceCulture);
            }
        }

        internal static string LngTSTMon20 {
            get {
                return ResourceManager.GetString("LngTSTMon20", resourceCulture);
            }
        }
        
        internal static string LngTSTMonHint18 {
            get {
                return ResourceManager.GetString("LngTSTMonHint18", resourceCulture);
            }
        }

        internal static string LngTSTMonHint19 {
            get {
                return ResourceManager.GetString("LngTSTMonHint19", resourceCulture);
            }
        }

        internal static string LngTSTOR11 {
            get {
                return ResourceManager.GetString("LngTSTOR11", resourceCulture);
            }
        }

        internal static string LngTSTOR12 {
            get {
                return ResourceManager.GetString("LngTSTOR12", resourceCulture);
            }
        }

        internal static string LngTSTOR13 {
            get {
                return ResourceManager.GetString("LngTSTOR13", resourceCulture);
            }
        }

        internal static string LngTSTOR14 {
            get {
                return ResourceManager.GetString("LngTSTOR14", resourceCulture);
            }
        }

        internal static string LngTSTOR15 {
            get {
                return ResourceManager.GetString("LngTSTOR15", resourceCulture);
            }
        }

        internal static string LngTSTOR16 {
            get {
                return ResourceManager.GetString("LngTSTOR16", resourceCulture);
            }
        }

        internal static string LngTSTOR17 {
            get {
                return ResourceManager.GetString("LngTSTOR17", resourceCulture);
            }
        }

        internal static string LngTSTOR18 {
            get {
                return ResourceManager.GetString("LngTSTOR18", resourceCulture);
            }
        }

        internal static string LngTSTOR21 {
            get {
                return ResourceManager.GetString("LngTSTOR21", resourceCulture);
            }
        }

        internal static string LngTSTOR22 {
            get {
                return ResourceManager.GetString("LngTSTOR22", resourceCulture);
            }
        }

        internal static string LngTSTOR23 {
            get {
                return ResourceManager.GetString("LngTSTOR23", resourceCulture);
            }
        }

        internal static string LngTSTOR24 {
            get {
                return ResourceManager.GetString("LngTSTOR24", resourceCulture);
            }
        }

        internal static string LngTSTOR25 {
            get {
                return ResourceManager.GetString("LngTSTOR25", resourceCulture);
            }
        }

        internal static string LngTSTOR26 {
            get {
                return ResourceManager.GetString("LngTSTOR26", resourceCulture);
            }
        }

        internal static string LngTSTOR27 {
            get {
                return ResourceManager.GetString("LngTSTOR27", resourceCulture);
            }
        }

        internal static string LngTSTOR28 {
            get {
                return ResourceManager.GetString("LngTSTOR28", resourceCulture);
            }
        }

        internal static string LngTSTOR31 {
            get {
                return ResourceManager.GetString("LngTSTOR31", resourceCulture);
            }
        }

        internal static string LngTSTOR32 {
            get {
                return ResourceManager.GetString("LngTSTOR32", resourceCulture);
            }
        }

        internal static string LngTSTOR33 {
            get {
                return ResourceManager.GetString("LngTSTOR33", resourceCulture);
            }
        }

        internal static string LngTSTOR34 {
            get {
                return ResourceManager.GetString("LngTSTOR34", resourceCulture);
            }
        }

        internal static string LngTSTOR35 {
            get {
                return ResourceManager.GetString("LngTSTOR35", resourceCulture);
            }
        }

        internal static string LngTSTOR36 {
            get {
                return ResourceManager.GetString("LngTSTOR36", resourceCulture);
            }
        }

        internal static string LngTSTOR37 {
            get {
                return ResourceManager.GetString("LngTSTOR37", resourceCulture);
            }
        }

        internal static string LngTSTOR38 {
            get {
                return ResourceManager.GetString("LngTSTOR38", resourceCulture);
            }
        }

        internal static string Param12V {
            get {
                return ResourceManager.GetString("Param12V", resourceCulture);
            }
        }
        
        internal static string Param12V_new {
            get {
                return ResourceManager.GetString("Param12V_new", resourceCulture);
            }
        }
        
        internal static string Param12V_new_en {
            get {
                return ResourceManager.GetString("Param12V_new_en", resourceCulture);
            }
        }
        
        internal static string Param12V_new_ko {
            get {
                return ResourceManager.GetString("Param12V_new_ko", resourceCulture);
            }
        }
        
        internal static string Param12V_new_zn {
            get {
                return ResourceManager.GetString("Param12V_new_zn", resourceCulture);
            }
        }
        
        internal static string Param12V_utf8 {
            get {
                return ResourceManager.GetString("Param12V_utf8", resourceCulture);
            }
        }

        internal static string Param12V_utf8_en {
            get {
                return ResourceManager.GetString("Param12V_utf8_en", resourceCulture);
            }
        }
        
        internal static string Param12V_utf8_ko {
            get {
                return ResourceManager.GetString("Param12V_utf8_ko", resourceCulture);
            }
        }
        
        internal static string Param12V_utf8_zn {
            get {
                return ResourceManager.GetString("Param12V_utf8_zn", resourceCulture);
            }
        }
        
        internal static string Param24V {
            get {
                return ResourceManager.GetString("Param24V", resourceCulture);
            }
        }
        
        internal static string Param24V_new {
            get {
                return ResourceManager.GetString("Param24V_new", resourceCulture);
            }
        }
        
        internal static string Param24V_new_en {
            get {
                return ResourceManager.GetString("Param24V_new_en", resourceCulture);
            }
        }
        
        internal static string Param24V_new_ko {
            get {
                return ResourceManager.GetString("Param24V_new_ko", resourceCulture);
            }
        }
        
        internal static string Param24V_new_zn {
            get {
                return ResourceManager.GetString("Param24V_new_zn", resourceCulture);
            }
        }
        
        internal static string Param24V_utf8 {
            get {
                return ResourceManager.GetString("Param24V_utf8", resourceCulture);
            }
        }
        
        internal static string Param24V_utf8_en {
            get {
                return ResourceManager.GetString("Param24V_utf8_en", resourceCulture);
            }
        }
        
        internal static string Param24V_utf8_ko {
            get {
                return ResourceManager.GetString("Param24V_utf8_ko", resourceCulture);
            }
        }
        
        internal static string Param24V_utf8_zn {
            get {
                return ResourceManager.GetString("Param24V_utf8_zn", resourceCulture);
            }
        }
        
        internal static string Param48V {
            get {
                return ResourceManager.GetString("Param48V", resourceCulture);
            }
        }
        
        internal static string Param48V_new {
            get {
                return ResourceManager.GetString("Param48V_new", resourceCulture);
            }
        }
        
        internal static string Param48V_new_en {
            get {
                return ResourceManager.GetString("Param48V_new_en", resourceCulture);
            }
        }
        
        internal static string Param48V_new_ko {
            get {
                return ResourceManager.GetString("Param48V_new_ko", resourceCulture);
            }
        }
        
        internal static string Param48V_new_zn {
            get {
                return ResourceManager.GetString("Param48V_new_zn", resourceCulture);
            }
        }
        
        internal static string Param48V_utf8 {
            get {
                return ResourceManager.GetString("Param48V_utf8", resourceCulture);
            }
        }
        
        internal static string Param48V_utf8_en {
            get {
                return ResourceManager.GetString("Param48V_utf8_en", resourceCulture);
            }
        }
        
        internal static string Param48V_utf8_ko {
            get {
                return ResourceManager.GetString("Param48V_utf8_ko", resourceCulture);
            }
        }
        
        internal static string Param48V_utf8_zn {
            get {
                return ResourceManager.GetString("Param48V_utf8_zn", resourceCulture);
            }
        }
    }
}
