namespace ISP {
#pragma warning disable 1591
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class English {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal English() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ISP.English", typeof(English).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddrLengthNotEnough {
            get {
                return ResourceManager.GetString("AddrLengthNotEnough", resourceCulture);
            }
        }
        
        internal static string AfterWriteCheckBox {
            get {
                return ResourceManager.GetString("AfterWriteCheckBox", resourceCulture);
            }
        }
        
        internal static string columnHeader1 {
            get {
                return ResourceManager.GetString("columnHeader1", resourceCulture);
            }
        }
        
        internal static string columnHeader2 {
            get {
                return ResourceManager.GetString("columnHeader2", resourceCulture);
            }
        }
        
        internal static string ConfgFileImportSuccess {
            get {
                return ResourceManager.GetString("ConfgFileImportSuccess", resourceCulture);
            }
        }
        
        internal static string ConfgFileSaveSuccess {
            get {
                return ResourceManager.GetString("ConfgFileSaveSuccess", resourceCulture);
            }
        }
        
        internal static string ConnectButton {
            get {
                return ResourceManager.GetString("ConnectButton", resourceCulture);
            }
        }
        
        internal static string ConnectFailTip {
            get {
                return ResourceManager.GetString("ConnectFailTip", resourceCulture);
            }
        }
        
        internal static string DataFormatIncorrect {
            get {
                return ResourceManager.GetString("DataFormatIncorrect", resourceCulture);
            }
        }
        
        internal static string DataTooLong {
            get {
                return ResourceManager.GetString("DataTooLong", resourceCulture);
            }
        }
        
        internal static string Disconnect {
            get {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }
        
        internal static string EraseAllButton {
            get {
                return ResourceManager.GetString("EraseAllButton", resourceCulture);
            }
        }
        
        internal static string EraseCheckBox {
            get {
                return ResourceManager.GetString("EraseCheckBox", resourceCulture);
            }
        }
        
        internal static string EraseSpecifyButton {
            get {
                return ResourceManager.GetString("EraseSpecifyButton", resourceCulture);
            }
        }
        
        internal static string EraseUseButton {
            get {
                return ResourceManager.GetString("EraseUseButton", resourceCulture);
            }
        }
        
        internal static string ExecuteFileNull {
            get {
                return ResourceManager.GetString("ExecuteFileNull", resourceCulture);
            }
        }
        
        internal static string Fail {
            get {
                return ResourceManager.GetString("Fail", resourceCulture);
            }
        }
        
        internal static string FileisEmpty {
            get {
                return ResourceManager.GetString("FileisEmpty", resourceCulture);
            }
        }
        
        internal static string FileNamePathTip {
            get {
                return ResourceManager.GetString("FileNamePathTip", resourceCulture);
            }
        }
        
        internal static string GetOrderFail {
            get {
                return ResourceManager.GetString("GetOrderFail", resourceCulture);
            }
        }
        
        internal static string GoCheckBox {
            get {
                return ResourceManager.GetString("GoCheckBox", resourceCulture);
            }
        }
        
        internal static string gpbChipInfo {
            get {
                return ResourceManager.GetString("gpbChipInfo", resourceCulture);
            }
        }
        
        internal static string gpbExecute {
            get {
                return ResourceManager.GetString("gpbExecute", resourceCulture);
            }
        }
        
        internal static string InputIllegal {
            get {
                return ResourceManager.GetString("InputIllegal", resourceCulture);
            }
        }
        
        internal static string InputNotNull {
            get {
                return ResourceManager.GetString("InputNotNull", resourceCulture);
            }
        }
        
        internal static string lblAdd {
            get {
                return ResourceManager.GetString("lblAdd", resourceCulture);
            }
        }
        
        internal static string lblBandrate {
            get {
                return ResourceManager.GetString("lblBandrate", resourceCulture);
            }
        }
        
        internal static string lblChipType {
            get {
                return ResourceManager.GetString("lblChipType", resourceCulture);
            }
        }
        
        internal static string lblEndPage {
            get {
                return ResourceManager.GetString("lblEndPage", resourceCulture);
            }
        }
        
        internal static string lblFWVersion {
            get {
                return ResourceManager.GetString("lblFWVersion", resourceCulture);
            }
        }
        
        internal static string lblPort {
            get {
                return ResourceManager.GetString("lblPort", resourceCulture);
            }
        }
        
        internal static string lblStartAdd {
            get {
                return ResourceManager.GetString("lblStartAdd", resourceCulture);
            }
        }
        
        internal static string lblStartPage {
            get {
                return ResourceManager.GetString("lblStartPage", resourceCulture);
            }
        }
        
        internal static string lblTimeout {
            get {
                return ResourceManager.GetString("lblTimeout", resourceCulture);
            }
        }
        
        internal static string lblUserData {
            get {
                return ResourceManager.GetString("lblUserData", resourceCulture);
            }
        }
        
        internal static string lblWritePro {
            get {
                return ResourceManager.GetString("lblWritePro", resourceCulture);
            }
        }
        
        internal static string NotAnyOperSelect {
            get {
                return ResourceManager.GetString("NotAnyOperSelect", resourceCulture);
            }
        }
        
        internal static string NotEmpty {
            get {
                return ResourceManager.GetString("NotEmpty", resourceCulture);
            }
        }
        
        internal static string NotSupportMCU {
            get {
                return ResourceManager.GetString("NotSupportMCU", resourceCulture);
            }
        }
        
        internal static string OpenButton {
            get {
                return ResourceManager.GetString("OpenButton", resourceCulture);
            }
        }
        
        internal static string OptionInfoGroup {
            get {
                return ResourceManager.GetString("OptionInfoGroup", resourceCulture);
            }
        }
        
        internal static string PageNumTip {
            get {
                return ResourceManager.GetString("PageNumTip", resourceCulture);
            }
        }
        
        internal static string PortSettingGroup {
            get {
                return ResourceManager.GetString("PortSettingGroup", resourceCulture);
            }
        }
        
        internal static string R_OptionCheckBox {
            get {
                return ResourceManager.GetString("R_OptionCheckBox", resourceCulture);
            }
        }
        
        internal static string ReadCheckBox {
            get {
                return ResourceManager.GetString("ReadCheckBox", resourceCulture);
            }
        }
        
        internal static string ReadFlashFail {
            get {
                return ResourceManager.GetString("ReadFlashFail", resourceCulture);
            }
        }
        
        internal static string ReadFWFail {
            get {
                return ResourceManager.GetString("ReadFWFail", resourceCulture);
            }
        }
        
        internal static string ReadPage {
            get {
                return ResourceManager.GetString("ReadPage", resourceCulture);
            }
        }
        
        internal static string ReadPIDFail {
            get {
                return ResourceManager.GetString("ReadPIDFail", resourceCulture);
            }
        }
        
        internal static string ReadProStatusFail {
            get {
                return ResourceManager.GetString("ReadProStatusFail", resourceCulture);
            }
        }
        
        internal static string ReadWFail {
            get {
                return ResourceManager.GetString("ReadWFail", resourceCulture);
            }
        }
        
        internal static string RemoveProTip {
            get {
                return ResourceManager.GetString("RemoveProTip", resourceCulture);
            }
        }
        
        internal static string RemoveReadProFail {
            get {
                return ResourceManager.GetString("RemoveReadProFail", resourceCulture);
            }
        }
        
        internal static string RunButton {
            get {
                return ResourceManager.GetString("RunButton", resourceCulture);
            }
        }
        
        internal static string SaveButton {
            get {
                return ResourceManager.GetString("SaveButton", resourceCulture);
            }
        }
        
        internal static string SectorCannotEraser {
            get {
                return ResourceManager.GetString("SectorCannotEraser", resourceCulture);
            }
        }
        
        internal static string SelectFile {
            get {
                return ResourceManager.GetString("SelectFile", resourceCulture);
            }
        }
        
        internal static string StartAddrIncorrect {
            get {
                return ResourceManager.GetString("StartAddrIncorrect", resourceCulture);
            }
        }
        
        internal static string StartAddrToolarge {
            get {
                return ResourceManager.GetString("StartAddrToolarge", resourceCulture);
            }
        }
        
        internal static string StopButton {
            get {
                return ResourceManager.GetString("StopButton", resourceCulture);
            }
        }
        
        internal static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        internal static string SuccessExecute {
            get {
                return ResourceManager.GetString("SuccessExecute", resourceCulture);
            }
        }
        
        internal static string SuspendOper {
            get {
                return ResourceManager.GetString("SuspendOper", resourceCulture);
            }
        }
        
        internal static string tsmiChineseSelect {
            get {
                return ResourceManager.GetString("tsmiChineseSelect", resourceCulture);
            }
        }
        
        internal static string tsmiLanguage {
            get {
                return ResourceManager.GetString("tsmiLanguage", resourceCulture);
            }
        }
        
        internal static string VerifyCheckBox {
            get {
                return ResourceManager.GetString("VerifyCheckBox", resourceCulture);
            }
        }
        
        internal static string W_nRST_STDBY {
            get {
                return ResourceManager.GetString("W_nRST_STDBY", resourceCulture);
            }
        }
        
        internal static string W_nRST_STOP {
            get {
                return ResourceManager.GetString("W_nRST_STOP", resourceCulture);
            }
        }
        
        internal static string W_OptionCheckBox {
            get {
                return ResourceManager.GetString("W_OptionCheckBox", resourceCulture);
            }
        }
        
        internal static string W_RDPCheckBox {
            get {
                return ResourceManager.GetString("W_RDPCheckBox", resourceCulture);
            }
        }
        
        internal static string W_VDDA_MONITOR {
            get {
                return ResourceManager.GetString("W_VDDA_MONITOR", resourceCulture);
            }
        }
        
        internal static string W_WDG_SW {
            get {
                return ResourceManager.GetString("W_WDG_SW", resourceCulture);
            }
        }
        
        internal static string WriteCheckBox {
            get {
                return ResourceManager.GetString("WriteCheckBox", resourceCulture);
            }
        }
        
        internal static string WritePage {
            get {
                return ResourceManager.GetString("WritePage", resourceCulture);
            }
        }
        
        internal static string WriteWSuccess {
            get {
                return ResourceManager.GetString("WriteWSuccess", resourceCulture);
            }
        }
        
        internal static string 使用说明ToolStripMenuItem {
            get {
                return ResourceManager.GetString("使用说明ToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string 保存程序设计文件ToolStripMenuItem {
            get {
                return ResourceManager.GetString("保存程序设计文件ToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string 关于ToolStripMenuItem {
            get {
                return ResourceManager.GetString("关于ToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string 导入程序设置文件ToolStripMenuItem {
            get {
                return ResourceManager.GetString("导入程序设置文件ToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string 帮助ToolStripMenuItem {
            get {
                return ResourceManager.GetString("帮助ToolStripMenuItem", resourceCulture);
            }
        }
        
        internal static string 文件ToolStripMenuItem {
            get {
                return ResourceManager.GetString("文件ToolStripMenuItem", resourceCulture);
            }
        }
    }
#pragma warning restore 1591
}
