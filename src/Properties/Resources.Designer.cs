namespace DlDesigner.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DlDesigner.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string BOOL_LIST_AVAILABLE {
            get {
                return ResourceManager.GetString("BOOL_LIST_AVAILABLE", resourceCulture);
            }
        }
        
        internal static string BOOL_LIST_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("BOOL_LIST_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        internal static string CompleteMessage_CompleteConnectionSetting {
            get {
                return ResourceManager.GetString("CompleteMessage_CompleteConnectionSetting", resourceCulture);
            }
        }
        
        internal static string CompleteMessage_CompleteMargeFile {
            get {
                return ResourceManager.GetString("CompleteMessage_CompleteMargeFile", resourceCulture);
            }
        }
        
        internal static string CompleteMessage_CompleteOutputHtml {
            get {
                return ResourceManager.GetString("CompleteMessage_CompleteOutputHtml", resourceCulture);
            }
        }
        
        internal static string CompleteMessage_CompleteSave {
            get {
                return ResourceManager.GetString("CompleteMessage_CompleteSave", resourceCulture);
            }
        }
        
        internal static string CompleteMessage_CompleteTransferFile {
            get {
                return ResourceManager.GetString("CompleteMessage_CompleteTransferFile", resourceCulture);
            }
        }
        
        internal static string CompleteMessage_Title {
            get {
                return ResourceManager.GetString("CompleteMessage_Title", resourceCulture);
            }
        }
        
        internal static string ConfirmationMessage_DevType {
            get {
                return ResourceManager.GetString("ConfirmationMessage_DevType", resourceCulture);
            }
        }
        
        internal static string ConfirmationMessage_LanguageSetting {
            get {
                return ResourceManager.GetString("ConfirmationMessage_LanguageSetting", resourceCulture);
            }
        }
        
        internal static string ConfirmationMessage_SaveChangesBeforeClosing {
            get {
                return ResourceManager.GetString("ConfirmationMessage_SaveChangesBeforeClosing", resourceCulture);
            }
        }
        
        internal static string ConfirmationMessage_Title {
            get {
                return ResourceManager.GetString("ConfirmationMessage_Title", resourceCulture);
            }
        }
        
        internal static string ConfirmationMessage_Transfer {
            get {
                return ResourceManager.GetString("ConfirmationMessage_Transfer", resourceCulture);
            }
        }
        
        internal static string Dialog_ProjectFile_FilterName {
            get {
                return ResourceManager.GetString("Dialog_ProjectFile_FilterName", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_ChIsOn2Ch {
            get {
                return ResourceManager.GetString("ErrorMessage_ChIsOn2Ch", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_ChIsOn2ChAcquisition {
            get {
                return ResourceManager.GetString("ErrorMessage_ChIsOn2ChAcquisition", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_ChIsOn2ChTransmittion {
            get {
                return ResourceManager.GetString("ErrorMessage_ChIsOn2ChTransmittion", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_CloseApp {
            get {
                return ResourceManager.GetString("ErrorMessage_CloseApp", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_CloseFileOrDir {
            get {
                return ResourceManager.GetString("ErrorMessage_CloseFileOrDir", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_DecimalPlacesOver {
            get {
                return ResourceManager.GetString("ErrorMessage_DecimalPlacesOver", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_DuplicatePageID {
            get {
                return ResourceManager.GetString("ErrorMessage_DuplicatePageID", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_Empty {
            get {
                return ResourceManager.GetString("ErrorMessage_Empty", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_ExistAlready {
            get {
                return ResourceManager.GetString("ErrorMessage_ExistAlready", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_FailedMargeFile {
            get {
                return ResourceManager.GetString("ErrorMessage_FailedMargeFile", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_FailedOutputHtml {
            get {
                return ResourceManager.GetString("ErrorMessage_FailedOutputHtml", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_FailedSave {
            get {
                return ResourceManager.GetString("ErrorMessage_FailedSave", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_FailedTransferFile {
            get {
                return ResourceManager.GetString("ErrorMessage_FailedTransferFile", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_FileNameLabel {
            get {
                return ResourceManager.GetString("ErrorMessage_FileNameLabel", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_InputLowerValueLimitMax {
            get {
                return ResourceManager.GetString("ErrorMessage_InputLowerValueLimitMax", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_InputLowerValueLimitMin {
            get {
                return ResourceManager.GetString("ErrorMessage_InputLowerValueLimitMin", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_InputUpperValueLimitMax {
            get {
                return ResourceManager.GetString("ErrorMessage_InputUpperValueLimitMax", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_InputUpperValueLimitMin {
            get {
                return ResourceManager.GetString("ErrorMessage_InputUpperValueLimitMin", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_InvalidChars {
            get {
                return ResourceManager.GetString("ErrorMessage_InvalidChars", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_NegativeNumber {
            get {
                return ResourceManager.GetString("ErrorMessage_NegativeNumber", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_NoPageDefinition {
            get {
                return ResourceManager.GetString("ErrorMessage_NoPageDefinition", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_NoTargetProject {
            get {
                return ResourceManager.GetString("ErrorMessage_NoTargetProject", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_NotDecimal {
            get {
                return ResourceManager.GetString("ErrorMessage_NotDecimal", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_NotInstalledProperly {
            get {
                return ResourceManager.GetString("ErrorMessage_NotInstalledProperly", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_NotInteger {
            get {
                return ResourceManager.GetString("ErrorMessage_NotInteger", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_NotPositiveNumber {
            get {
                return ResourceManager.GetString("ErrorMessage_NotPositiveNumber", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_NotSelected {
            get {
                return ResourceManager.GetString("ErrorMessage_NotSelected", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_NotSetProjectSaveDir {
            get {
                return ResourceManager.GetString("ErrorMessage_NotSetProjectSaveDir", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_On2ChIsCh {
            get {
                return ResourceManager.GetString("ErrorMessage_On2ChIsCh", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_On2ChIsChAcquisition {
            get {
                return ResourceManager.GetString("ErrorMessage_On2ChIsChAcquisition", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_On2ChIsChTransmittion {
            get {
                return ResourceManager.GetString("ErrorMessage_On2ChIsChTransmittion", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_OutOfRangePortNo {
            get {
                return ResourceManager.GetString("ErrorMessage_OutOfRangePortNo", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_OutOfRangeUpdateCycle {
            get {
                return ResourceManager.GetString("ErrorMessage_OutOfRangeUpdateCycle", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_PageIDNumberOfCharsOverMax {
            get {
                return ResourceManager.GetString("ErrorMessage_PageIDNumberOfCharsOverMax", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_PartsHeightInsufficient {
            get {
                return ResourceManager.GetString("ErrorMessage_PartsHeightInsufficient", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_PartsWidthInsufficient {
            get {
                return ResourceManager.GetString("ErrorMessage_PartsWidthInsufficient", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_PartsX_Height_OverPageWidth {
            get {
                return ResourceManager.GetString("ErrorMessage_PartsX_Height_OverPageWidth", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_PartsX_Width_OverPageWidth {
            get {
                return ResourceManager.GetString("ErrorMessage_PartsX_Width_OverPageWidth", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_PartsY_Height_OverPageHeight {
            get {
                return ResourceManager.GetString("ErrorMessage_PartsY_Height_OverPageHeight", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_PartsY_Width_OverPageHeight {
            get {
                return ResourceManager.GetString("ErrorMessage_PartsY_Width_OverPageHeight", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_RectHeight {
            get {
                return ResourceManager.GetString("ErrorMessage_RectHeight", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_RectWidth {
            get {
                return ResourceManager.GetString("ErrorMessage_RectWidth", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_SelectConnectionAddress {
            get {
                return ResourceManager.GetString("ErrorMessage_SelectConnectionAddress", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_SelectPage {
            get {
                return ResourceManager.GetString("ErrorMessage_SelectPage", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_Title {
            get {
                return ResourceManager.GetString("ErrorMessage_Title", resourceCulture);
            }
        }
        
        internal static string ErrorMessage_Use_Latest_Ver {
            get {
                return ResourceManager.GetString("ErrorMessage_Use_Latest_Ver", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_ConnectError {
            get {
                return ResourceManager.GetString("ExceptionMessage_ConnectError", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_ContainsFullWidthChars {
            get {
                return ResourceManager.GetString("ExceptionMessage_ContainsFullWidthChars", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_ContainsHalfWidthCharsOverMax {
            get {
                return ResourceManager.GetString("ExceptionMessage_ContainsHalfWidthCharsOverMax", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_DeviceUnSupported {
            get {
                return ResourceManager.GetString("ExceptionMessage_DeviceUnSupported", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_Failed {
            get {
                return ResourceManager.GetString("ExceptionMessage_Failed", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_FailedCode {
            get {
                return ResourceManager.GetString("ExceptionMessage_FailedCode", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_FailedGetStatus {
            get {
                return ResourceManager.GetString("ExceptionMessage_FailedGetStatus", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_FailedTransmittion {
            get {
                return ResourceManager.GetString("ExceptionMessage_FailedTransmittion", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_FileSizeOver {
            get {
                return ResourceManager.GetString("ExceptionMessage_FileSizeOver", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_FileSizeOverMax {
            get {
                return ResourceManager.GetString("ExceptionMessage_FileSizeOverMax", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_InvalidConnectionDest {
            get {
                return ResourceManager.GetString("ExceptionMessage_InvalidConnectionDest", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_MargedFileSizeOverMax {
            get {
                return ResourceManager.GetString("ExceptionMessage_MargedFileSizeOverMax", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_NoMatchProjectFormat {
            get {
                return ResourceManager.GetString("ExceptionMessage_NoMatchProjectFormat", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_NoMoreAdditions {
            get {
                return ResourceManager.GetString("ExceptionMessage_NoMoreAdditions", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_NotFoundFilesInHtmlsFolder {
            get {
                return ResourceManager.GetString("ExceptionMessage_NotFoundFilesInHtmlsFolder", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_NotFoundHtmlsFolder {
            get {
                return ResourceManager.GetString("ExceptionMessage_NotFoundHtmlsFolder", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_NotFoundRomFilesFolder {
            get {
                return ResourceManager.GetString("ExceptionMessage_NotFoundRomFilesFolder", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_NotFoundUserRomfileDat {
            get {
                return ResourceManager.GetString("ExceptionMessage_NotFoundUserRomfileDat", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_NotFoundUserRomfileDir {
            get {
                return ResourceManager.GetString("ExceptionMessage_NotFoundUserRomfileDir", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_NumberOfFilesOver1024 {
            get {
                return ResourceManager.GetString("ExceptionMessage_NumberOfFilesOver1024", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage_PasswordError {
            get {
                return ResourceManager.GetString("ExceptionMessage_PasswordError", resourceCulture);
            }
        }
        
        internal static string FormConnection_Type_Network {
            get {
                return ResourceManager.GetString("FormConnection_Type_Network", resourceCulture);
            }
        }
        
        internal static string FormConnection_Type_Usb {
            get {
                return ResourceManager.GetString("FormConnection_Type_Usb", resourceCulture);
            }
        }
        
        internal static string FormConnectionSetting_DefaultPortLabel {
            get {
                return ResourceManager.GetString("FormConnectionSetting_DefaultPortLabel", resourceCulture);
            }
        }
        
        internal static string FormNetworkList_Duplicated {
            get {
                return ResourceManager.GetString("FormNetworkList_Duplicated", resourceCulture);
            }
        }
        
        internal static string FormPreview_Title {
            get {
                return ResourceManager.GetString("FormPreview_Title", resourceCulture);
            }
        }
        
        internal static string FormProjectSetting_Create_Title {
            get {
                return ResourceManager.GetString("FormProjectSetting_Create_Title", resourceCulture);
            }
        }
        
        internal static string FormProjectSetting_lblProjectConfig {
            get {
                return ResourceManager.GetString("FormProjectSetting_lblProjectConfig", resourceCulture);
            }
        }
        
        internal static string FormProjectSetting_SaveAs_Title {
            get {
                return ResourceManager.GetString("FormProjectSetting_SaveAs_Title", resourceCulture);
            }
        }
        
        internal static string FormVersion_VersionLabel {
            get {
                return ResourceManager.GetString("FormVersion_VersionLabel", resourceCulture);
            }
        }
        
        internal static string HEADER_KEY_LIST_DATE {
            get {
                return ResourceManager.GetString("HEADER_KEY_LIST_DATE", resourceCulture);
            }
        }
        
        internal static string HEADER_KEY_LIST_NAME {
            get {
                return ResourceManager.GetString("HEADER_KEY_LIST_NAME", resourceCulture);
            }
        }
        
        internal static string HEADER_KEY_LIST_TIME {
            get {
                return ResourceManager.GetString("HEADER_KEY_LIST_TIME", resourceCulture);
            }
        }
        
        internal static string HtmlMessage_CancelButton {
            get {
                return ResourceManager.GetString("HtmlMessage_CancelButton", resourceCulture);
            }
        }
        
        internal static string IMAGE_REPEAT_LIST_NO_REPEAT {
            get {
                return ResourceManager.GetString("IMAGE_REPEAT_LIST_NO_REPEAT", resourceCulture);
            }
        }
        
        internal static string IMAGE_REPEAT_LIST_RPEAT_X {
            get {
                return ResourceManager.GetString("IMAGE_REPEAT_LIST_RPEAT_X", resourceCulture);
            }
        }
        
        internal static string IMAGE_REPEAT_LIST_RPEAT_Y {
            get {
                return ResourceManager.GetString("IMAGE_REPEAT_LIST_RPEAT_Y", resourceCulture);
            }
        }
        
        internal static string IMAGE_REPEAT_LIST_STREACH {
            get {
                return ResourceManager.GetString("IMAGE_REPEAT_LIST_STREACH", resourceCulture);
            }
        }
        
        internal static string IMAGE_SIMPLE_REPEAT_LIST_NO_REPEAT {
            get {
                return ResourceManager.GetString("IMAGE_SIMPLE_REPEAT_LIST_NO_REPEAT", resourceCulture);
            }
        }
        
        internal static string IMAGE_SIMPLE_REPEAT_LIST_STREACH {
            get {
                return ResourceManager.GetString("IMAGE_SIMPLE_REPEAT_LIST_STREACH", resourceCulture);
            }
        }
        
        internal static string JavascriptMsg_CanNotOperate {
            get {
                return ResourceManager.GetString("JavascriptMsg_CanNotOperate", resourceCulture);
            }
        }
        
        internal static string JavascriptMsg_FailedGetData {
            get {
                return ResourceManager.GetString("JavascriptMsg_FailedGetData", resourceCulture);
            }
        }
        
        internal static string JavascriptMsg_InvalidValue {
            get {
                return ResourceManager.GetString("JavascriptMsg_InvalidValue", resourceCulture);
            }
        }
        
        internal static string JavascriptMsg_LowerLimitError {
            get {
                return ResourceManager.GetString("JavascriptMsg_LowerLimitError", resourceCulture);
            }
        }
        
        internal static string JavascriptMsg_UpperLimitError {
            get {
                return ResourceManager.GetString("JavascriptMsg_UpperLimitError", resourceCulture);
            }
        }
        
        internal static string JavascriptMsg_Verify {
            get {
                return ResourceManager.GetString("JavascriptMsg_Verify", resourceCulture);
            }
        }
        
        internal static string JavascriptMsg_XmlCmdTimeOut {
            get {
                return ResourceManager.GetString("JavascriptMsg_XmlCmdTimeOut", resourceCulture);
            }
        }
        
        internal static string Menu_Page_Copy {
            get {
                return ResourceManager.GetString("Menu_Page_Copy", resourceCulture);
            }
        }
        
        internal static string Menu_Page_Delete {
            get {
                return ResourceManager.GetString("Menu_Page_Delete", resourceCulture);
            }
        }
        
        internal static string Menu_Parts_Back {
            get {
                return ResourceManager.GetString("Menu_Parts_Back", resourceCulture);
            }
        }
        
        internal static string Menu_Parts_Backmost {
            get {
                return ResourceManager.GetString("Menu_Parts_Backmost", resourceCulture);
            }
        }
        
        internal static string Menu_Parts_Copy {
            get {
                return ResourceManager.GetString("Menu_Parts_Copy", resourceCulture);
            }
        }
        
        internal static string Menu_Parts_Delete {
            get {
                return ResourceManager.GetString("Menu_Parts_Delete", resourceCulture);
            }
        }
        
        internal static string Menu_Parts_Foreground {
            get {
                return ResourceManager.GetString("Menu_Parts_Foreground", resourceCulture);
            }
        }
        
        internal static string Menu_Parts_Front {
            get {
                return ResourceManager.GetString("Menu_Parts_Front", resourceCulture);
            }
        }
        
        internal static string Menu_Parts_OnOff {
            get {
                return ResourceManager.GetString("Menu_Parts_OnOff", resourceCulture);
            }
        }
        
        internal static string ORIENTATION_LIST_HORIZONTAL {
            get {
                return ResourceManager.GetString("ORIENTATION_LIST_HORIZONTAL", resourceCulture);
            }
        }
        
        internal static string ORIENTATION_LIST_VERTICAL {
            get {
                return ResourceManager.GetString("ORIENTATION_LIST_VERTICAL", resourceCulture);
            }
        }
        
        internal static string PageProp_BackColor {
            get {
                return ResourceManager.GetString("PageProp_BackColor", resourceCulture);
            }
        }
        
        internal static string PageProp_BackImage {
            get {
                return ResourceManager.GetString("PageProp_BackImage", resourceCulture);
            }
        }
        
        internal static string PageProp_BackImageDisplay {
            get {
                return ResourceManager.GetString("PageProp_BackImageDisplay", resourceCulture);
            }
        }
        
        internal static string PageProp_Created {
            get {
                return ResourceManager.GetString("PageProp_Created", resourceCulture);
            }
        }
        
        internal static string PageProp_Height {
            get {
                return ResourceManager.GetString("PageProp_Height", resourceCulture);
            }
        }
        
        internal static string PageProp_ID {
            get {
                return ResourceManager.GetString("PageProp_ID", resourceCulture);
            }
        }
        
        internal static string PageProp_Label {
            get {
                return ResourceManager.GetString("PageProp_Label", resourceCulture);
            }
        }
        
        internal static string PageProp_Modified {
            get {
                return ResourceManager.GetString("PageProp_Modified", resourceCulture);
            }
        }
        
        internal static string PageProp_Name {
            get {
                return ResourceManager.GetString("PageProp_Name", resourceCulture);
            }
        }
        
        internal static string PageProp_PartsLabel {
            get {
                return ResourceManager.GetString("PageProp_PartsLabel", resourceCulture);
            }
        }
        
        internal static string PageProp_ProjectLabel {
            get {
                return ResourceManager.GetString("PageProp_ProjectLabel", resourceCulture);
            }
        }
        
        internal static string PageProp_Remarks {
            get {
                return ResourceManager.GetString("PageProp_Remarks", resourceCulture);
            }
        }
        
        internal static string PageProp_Title {
            get {
                return ResourceManager.GetString("PageProp_Title", resourceCulture);
            }
        }
        
        internal static string PageProp_UpdatePeriod {
            get {
                return ResourceManager.GetString("PageProp_UpdatePeriod", resourceCulture);
            }
        }
        
        internal static string PageProp_UpdatePeriodMS {
            get {
                return ResourceManager.GetString("PageProp_UpdatePeriodMS", resourceCulture);
            }
        }
        
        internal static string PageProp_Width {
            get {
                return ResourceManager.GetString("PageProp_Width", resourceCulture);
            }
        }
        
        internal static string PartsProp_AllOnFontColor {
            get {
                return ResourceManager.GetString("PartsProp_AllOnFontColor", resourceCulture);
            }
        }
        
        internal static string PartsProp_AllOnFontSize {
            get {
                return ResourceManager.GetString("PartsProp_AllOnFontSize", resourceCulture);
            }
        }
        
        internal static string PartsProp_AllOnImage {
            get {
                return ResourceManager.GetString("PartsProp_AllOnImage", resourceCulture);
            }
        }
        
        internal static string PartsProp_AllOnImageDisplay {
            get {
                return ResourceManager.GetString("PartsProp_AllOnImageDisplay", resourceCulture);
            }
        }
        
        internal static string PartsProp_AllOnText {
            get {
                return ResourceManager.GetString("PartsProp_AllOnText", resourceCulture);
            }
        }
        
        internal static string PartsProp_AllOnTextAlign {
            get {
                return ResourceManager.GetString("PartsProp_AllOnTextAlign", resourceCulture);
            }
        }
        
        internal static string PartsProp_BackColor {
            get {
                return ResourceManager.GetString("PartsProp_BackColor", resourceCulture);
            }
        }
        
        internal static string PartsProp_Bool {
            get {
                return ResourceManager.GetString("PartsProp_Bool", resourceCulture);
            }
        }
        
        internal static string PartsProp_DecimalPlaces {
            get {
                return ResourceManager.GetString("PartsProp_DecimalPlaces", resourceCulture);
            }
        }
        
        internal static string PartsProp_DigitSeparation {
            get {
                return ResourceManager.GetString("PartsProp_DigitSeparation", resourceCulture);
            }
        }
        
        internal static string PartsProp_Direction {
            get {
                return ResourceManager.GetString("PartsProp_Direction", resourceCulture);
            }
        }
        
        internal static string PartsProp_FontColor {
            get {
                return ResourceManager.GetString("PartsProp_FontColor", resourceCulture);
            }
        }
        
        internal static string PartsProp_FontSize {
            get {
                return ResourceManager.GetString("PartsProp_FontSize", resourceCulture);
            }
        }
        
        internal static string PartsProp_GetCh {
            get {
                return ResourceManager.GetString("PartsProp_GetCh", resourceCulture);
            }
        }
        
        internal static string PartsProp_GraphColor {
            get {
                return ResourceManager.GetString("PartsProp_GraphColor", resourceCulture);
            }
        }
        
        internal static string PartsProp_HeaderKey {
            get {
                return ResourceManager.GetString("PartsProp_HeaderKey", resourceCulture);
            }
        }
        
        internal static string PartsProp_Image {
            get {
                return ResourceManager.GetString("PartsProp_Image", resourceCulture);
            }
        }
        
        internal static string PartsProp_ImageDisplay {
            get {
                return ResourceManager.GetString("PartsProp_ImageDisplay", resourceCulture);
            }
        }
        
        internal static string PartsProp_InitialDisplayState {
            get {
                return ResourceManager.GetString("PartsProp_InitialDisplayState", resourceCulture);
            }
        }
        
        internal static string PartsProp_InitialValue {
            get {
                return ResourceManager.GetString("PartsProp_InitialValue", resourceCulture);
            }
        }
        
        internal static string PartsProp_InputLowerLimit {
            get {
                return ResourceManager.GetString("PartsProp_InputLowerLimit", resourceCulture);
            }
        }
        
        internal static string PartsProp_InputUpperLimit {
            get {
                return ResourceManager.GetString("PartsProp_InputUpperLimit", resourceCulture);
            }
        }
        
        internal static string PartsProp_LayerNumber {
            get {
                return ResourceManager.GetString("PartsProp_LayerNumber", resourceCulture);
            }
        }
        
        internal static string PartsProp_LineColor {
            get {
                return ResourceManager.GetString("PartsProp_LineColor", resourceCulture);
            }
        }
        
        internal static string PartsProp_LineThickness {
            get {
                return ResourceManager.GetString("PartsProp_LineThickness", resourceCulture);
            }
        }
        
        internal static string PartsProp_LinkURL {
            get {
                return ResourceManager.GetString("PartsProp_LinkURL", resourceCulture);
            }
        }
        
        internal static string PartsProp_MaxValue {
            get {
                return ResourceManager.GetString("PartsProp_MaxValue", resourceCulture);
            }
        }
        
        internal static string PartsProp_MinValue {
            get {
                return ResourceManager.GetString("PartsProp_MinValue", resourceCulture);
            }
        }
        
        internal static string PartsProp_Mode {
            get {
                return ResourceManager.GetString("PartsProp_Mode", resourceCulture);
            }
        }
        
        internal static string PartsProp_OffFontColor {
            get {
                return ResourceManager.GetString("PartsProp_OffFontColor", resourceCulture);
            }
        }
        
        internal static string PartsProp_OffFontSize {
            get {
                return ResourceManager.GetString("PartsProp_OffFontSize", resourceCulture);
            }
        }
        
        internal static string PartsProp_OffImage {
            get {
                return ResourceManager.GetString("PartsProp_OffImage", resourceCulture);
            }
        }
        
        internal static string PartsProp_OffImageDisplay {
            get {
                return ResourceManager.GetString("PartsProp_OffImageDisplay", resourceCulture);
            }
        }
        
        internal static string PartsProp_OffText {
            get {
                return ResourceManager.GetString("PartsProp_OffText", resourceCulture);
            }
        }
        
        internal static string PartsProp_OffTextAlign {
            get {
                return ResourceManager.GetString("PartsProp_OffTextAlign", resourceCulture);
            }
        }
        
        internal static string PartsProp_On2FontColor {
            get {
                return ResourceManager.GetString("PartsProp_On2FontColor", resourceCulture);
            }
        }
        
        internal static string PartsProp_On2FontSize {
            get {
                return ResourceManager.GetString("PartsProp_On2FontSize", resourceCulture);
            }
        }
        
        internal static string PartsProp_On2GetCh {
            get {
                return ResourceManager.GetString("PartsProp_On2GetCh", resourceCulture);
            }
        }
        
        internal static string PartsProp_On2Image {
            get {
                return ResourceManager.GetString("PartsProp_On2Image", resourceCulture);
            }
        }
        
        internal static string PartsProp_On2ImageDisplay {
            get {
                return ResourceManager.GetString("PartsProp_On2ImageDisplay", resourceCulture);
            }
        }
        
        internal static string PartsProp_On2Mode {
            get {
                return ResourceManager.GetString("PartsProp_On2Mode", resourceCulture);
            }
        }
        
        internal static string PartsProp_On2SetCh {
            get {
                return ResourceManager.GetString("PartsProp_On2SetCh", resourceCulture);
            }
        }
        
        internal static string PartsProp_On2Text {
            get {
                return ResourceManager.GetString("PartsProp_On2Text", resourceCulture);
            }
        }
        
        internal static string PartsProp_On2TextAlign {
            get {
                return ResourceManager.GetString("PartsProp_On2TextAlign", resourceCulture);
            }
        }
        
        internal static string PartsProp_OnFontColor {
            get {
                return ResourceManager.GetString("PartsProp_OnFontColor", resourceCulture);
            }
        }
        
        internal static string PartsProp_OnFontSize {
            get {
                return ResourceManager.GetString("PartsProp_OnFontSize", resourceCulture);
            }
        }
        
        internal static string PartsProp_OnImage {
            get {
                return ResourceManager.GetString("PartsProp_OnImage", resourceCulture);
            }
        }
        
        internal static string PartsProp_OnImageDisplay {
            get {
                return ResourceManager.GetString("PartsProp_OnImageDisplay", resourceCulture);
            }
        }
        
        internal static string PartsProp_OnText {
            get {
                return ResourceManager.GetString("PartsProp_OnText", resourceCulture);
            }
        }
        
        internal static string PartsProp_OnTextAlign {
            get {
                return ResourceManager.GetString("PartsProp_OnTextAlign", resourceCulture);
            }
        }
        
        internal static string PartsProp_PartsHeight {
            get {
                return ResourceManager.GetString("PartsProp_PartsHeight", resourceCulture);
            }
        }
        
        internal static string PartsProp_PartsName {
            get {
                return ResourceManager.GetString("PartsProp_PartsName", resourceCulture);
            }
        }
        
        internal static string PartsProp_PartsWidth {
            get {
                return ResourceManager.GetString("PartsProp_PartsWidth", resourceCulture);
            }
        }
        
        internal static string PartsProp_Rotation {
            get {
                return ResourceManager.GetString("PartsProp_Rotation", resourceCulture);
            }
        }
        
        internal static string PartsProp_SetCh {
            get {
                return ResourceManager.GetString("PartsProp_SetCh", resourceCulture);
            }
        }
        
        internal static string PartsProp_Straight {
            get {
                return ResourceManager.GetString("PartsProp_Straight", resourceCulture);
            }
        }
        
        internal static string PartsProp_Text {
            get {
                return ResourceManager.GetString("PartsProp_Text", resourceCulture);
            }
        }
        
        internal static string PartsProp_TextAlign {
            get {
                return ResourceManager.GetString("PartsProp_TextAlign", resourceCulture);
            }
        }
        
        internal static string PartsProp_Type {
            get {
                return ResourceManager.GetString("PartsProp_Type", resourceCulture);
            }
        }
        
        internal static string PartsProp_X_Coordinate {
            get {
                return ResourceManager.GetString("PartsProp_X_Coordinate", resourceCulture);
            }
        }
        
        internal static string PartsProp_Y_Coordinate {
            get {
                return ResourceManager.GetString("PartsProp_Y_Coordinate", resourceCulture);
            }
        }
        
        internal static string PartsPropMenu_ImageDefaultButton {
            get {
                return ResourceManager.GetString("PartsPropMenu_ImageDefaultButton", resourceCulture);
            }
        }
        
        internal static string PartsPropMenu_ImageEmptyButton {
            get {
                return ResourceManager.GetString("PartsPropMenu_ImageEmptyButton", resourceCulture);
            }
        }
        
        internal static string PartsType_Button {
            get {
                return ResourceManager.GetString("PartsType_Button", resourceCulture);
            }
        }
        
        internal static string PartsType_Data {
            get {
                return ResourceManager.GetString("PartsType_Data", resourceCulture);
            }
        }
        
        internal static string PartsType_Gauge {
            get {
                return ResourceManager.GetString("PartsType_Gauge", resourceCulture);
            }
        }
        
        internal static string PartsType_Graphic {
            get {
                return ResourceManager.GetString("PartsType_Graphic", resourceCulture);
            }
        }
        
        internal static string PartsType_HeaderDisp {
            get {
                return ResourceManager.GetString("PartsType_HeaderDisp", resourceCulture);
            }
        }
        
        internal static string PartsType_Label {
            get {
                return ResourceManager.GetString("PartsType_Label", resourceCulture);
            }
        }
        
        internal static string PartsType_Lamp {
            get {
                return ResourceManager.GetString("PartsType_Lamp", resourceCulture);
            }
        }
        
        internal static string PartsType_LampButton {
            get {
                return ResourceManager.GetString("PartsType_LampButton", resourceCulture);
            }
        }
        
        internal static string PartsType_RegionDisp {
            get {
                return ResourceManager.GetString("PartsType_RegionDisp", resourceCulture);
            }
        }
        
        internal static string PartsType_UnSelect {
            get {
                return ResourceManager.GetString("PartsType_UnSelect", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_Button {
            get {
                return ResourceManager.GetString("PartsTypeName_Button", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_CircleGraphic {
            get {
                return ResourceManager.GetString("PartsTypeName_CircleGraphic", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_DataDispData {
            get {
                return ResourceManager.GetString("PartsTypeName_DataDispData", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_DataInputData {
            get {
                return ResourceManager.GetString("PartsTypeName_DataInputData", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_DeltaGraphic {
            get {
                return ResourceManager.GetString("PartsTypeName_DeltaGraphic", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_Gauge {
            get {
                return ResourceManager.GetString("PartsTypeName_Gauge", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_HeaderDisp {
            get {
                return ResourceManager.GetString("PartsTypeName_HeaderDisp", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_ImageGraphic {
            get {
                return ResourceManager.GetString("PartsTypeName_ImageGraphic", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_Label {
            get {
                return ResourceManager.GetString("PartsTypeName_Label", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_Lamp {
            get {
                return ResourceManager.GetString("PartsTypeName_Lamp", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_LinkButton {
            get {
                return ResourceManager.GetString("PartsTypeName_LinkButton", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_RectangleGraphic {
            get {
                return ResourceManager.GetString("PartsTypeName_RectangleGraphic", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_RegionDisp {
            get {
                return ResourceManager.GetString("PartsTypeName_RegionDisp", resourceCulture);
            }
        }
        
        internal static string PartsTypeName_StraightGraphic {
            get {
                return ResourceManager.GetString("PartsTypeName_StraightGraphic", resourceCulture);
            }
        }
        
        internal static string ROTATE_ANGLE_LIST_0 {
            get {
                return ResourceManager.GetString("ROTATE_ANGLE_LIST_0", resourceCulture);
            }
        }
        
        internal static string ROTATE_ANGLE_LIST_180 {
            get {
                return ResourceManager.GetString("ROTATE_ANGLE_LIST_180", resourceCulture);
            }
        }
        
        internal static string ROTATE_ANGLE_LIST_270 {
            get {
                return ResourceManager.GetString("ROTATE_ANGLE_LIST_270", resourceCulture);
            }
        }
        
        internal static string ROTATE_ANGLE_LIST_90 {
            get {
                return ResourceManager.GetString("ROTATE_ANGLE_LIST_90", resourceCulture);
            }
        }
        
        internal static string ROTATE_HALF_ANGLE_LIST_0 {
            get {
                return ResourceManager.GetString("ROTATE_HALF_ANGLE_LIST_0", resourceCulture);
            }
        }
        
        internal static string ROTATE_HALF_ANGLE_LIST_135 {
            get {
                return ResourceManager.GetString("ROTATE_HALF_ANGLE_LIST_135", resourceCulture);
            }
        }
        
        internal static string ROTATE_HALF_ANGLE_LIST_180 {
            get {
                return ResourceManager.GetString("ROTATE_HALF_ANGLE_LIST_180", resourceCulture);
            }
        }
        
        internal static string ROTATE_HALF_ANGLE_LIST_270 {
            get {
                return ResourceManager.GetString("ROTATE_HALF_ANGLE_LIST_270", resourceCulture);
            }
        }
        
        internal static string ROTATE_HALF_ANGLE_LIST_45 {
            get {
                return ResourceManager.GetString("ROTATE_HALF_ANGLE_LIST_45", resourceCulture);
            }
        }
        
        internal static string ROTATE_HALF_ANGLE_LIST_90 {
            get {
                return ResourceManager.GetString("ROTATE_HALF_ANGLE_LIST_90", resourceCulture);
            }
        }
        
        internal static string TEXT_ARIGN_LIST_CENTER {
            get {
                return ResourceManager.GetString("TEXT_ARIGN_LIST_CENTER", resourceCulture);
            }
        }
        
        internal static string TEXT_ARIGN_LIST_LEFT {
            get {
                return ResourceManager.GetString("TEXT_ARIGN_LIST_LEFT", resourceCulture);
            }
        }
        
        internal static string TEXT_ARIGN_LIST_RIGHT {
            get {
                return ResourceManager.GetString("TEXT_ARIGN_LIST_RIGHT", resourceCulture);
            }
        }
        
        internal static string TRIANGLE_TYPE_ISOSCELES {
            get {
                return ResourceManager.GetString("TRIANGLE_TYPE_ISOSCELES", resourceCulture);
            }
        }
        
        internal static string TRIANGLE_TYPE_RIGHT_ANGLED_1 {
            get {
                return ResourceManager.GetString("TRIANGLE_TYPE_RIGHT_ANGLED_1", resourceCulture);
            }
        }
        
        internal static string TRIANGLE_TYPE_RIGHT_ANGLED_2 {
            get {
                return ResourceManager.GetString("TRIANGLE_TYPE_RIGHT_ANGLED_2", resourceCulture);
            }
        }
    }
}
