/*
 * Holds the launcher's user-interface text as public string fields, grouped by screen: top tabs,
 * promotion links, start page, login, the new-project dialog, buttons and messages, downloads and
 * feedback. Every field starts with a Chinese string. Because they are writable instance fields,
 * each LauncherLanguage object can have its values replaced one at a time. Callers refer to each
 * entry by field name, so a rename must be carried to every use.
 */
using System;

namespace LorreRix.Launcher.Model
{
    public class LauncherLanguage
    {
        //top
        public string GameProject = "项 目";
        public string Sample = "示 例";
        public string Tutorial = "教 程";
        public string Tools = "商 店";
        public string Download = "下 载";

        //Promote
        public string PlatformService = "开发者服务";
        public string More = "更多";
        public string SolnoriaDeveloperPlatform = "Cocos开发者平台";
        public string CocoaChinaForum = "CocoaChina社区";

        //start
        public string OpenProject = "打开已有项目";
        public string NewOneProject = "新建一个项目";
        public string OpenSolnoriaProject = "打开本地的cocos项目";
        public string NewSolnoriaProject = "新建一个cocos项目";
        public string OpenRecent = "最近打开项目:";

        //login
        public string Login = "登录";
        public string Signup = "注册";
        public string LogintoSolnoria = "*可用cocos开发者平台帐号登录";
        public string UserNameAndEMail = "邮箱";
        public string Password = "密码";
        public string ForgotPassword = "忘记密码";
        public string RememberMe = "自动登录";
        /// <summary>
        /// The login form has a separate message for each of these cases: an empty user name, an
        /// empty password, wrong credentials and a network failure.
        /// </summary>
        public string EmptyUserName = "用户名不能为空";
        public string EmptyPassword = "密码不能为空";
        public string LoginNotFound = "密码或用户名错误，请重试";
        public string NetworkError = "网络链接异常，请重试";
        public string LogOut = "退出";

        //New
        public string NewProject = "新建项目";
        public string ProjectName = "项目名称";
        public string ProjectPath = "项目路径";
        public string Browse = "浏览";
        public string GenerateSourceCode = "创建代码项目";
        public string PackageName = "包名";
        public string SDKVersion = "引擎版本";
        public string SDKPath = "引擎路径";
        public string SetupSDKs = "配置 SDK";
        public string SDKLinkage = "引用模式";
        public string SourceCode = "源代码";
        /// <summary>
        /// Binary is displayed as "SDK". SourceCode and Binary are the two choices offered under
        /// SDKLinkage.
        /// </summary>
        public string Binary = "SDK";
        public string IDE = "编程工具";
        public string Language = "项目语言";
        public string Other = "其他";
        public string Addition = "附加功能";
        public string None = "无";
        public string Optimization = "优化参数";
        public string CompileWithGCC = "GCC编译";
        public string CompileWithIGC = "IGC编译";

        //button
        public string Create = "新建";
        public string OK = "确定";
        public string Cancel = "取消";
        public string Warning = "提示";

        /// <summary>
        /// Lists the characters allowed in a project name: letters, digits, underscore, hyphen, dot
        /// and comma. FileNameFollowing2 adds that the name cannot end with a dot.
        /// </summary>
        public string FileNameFollowing1 = "项目名称仅可输入：英文、数字、下划线（_）、横线（-）、点（.）、英文逗号（,）";
        public string ProjectAlreadyExists = "指定的路径下,已经存在同名的项目,请改变名称或选择其他路径。";
        public string ProjectIsInvalid = "当前项目无法正常打开,是否移除该项?";
        public string SaveAs = "选择示例存储路径";
        /// <summary>
        /// Publish_GCC and Publish_ICC are separate from CompileWithGCC and CompileWithIGC above,
        /// and their wording differs.
        /// </summary>
        public string Publish_GCC = "GCC优化";
        public string Publish_ICC = "ICC编译 (Intel C++编译器)";

        /// <summary>
        /// Describes the whole package-name rule in one message. Solnoria2dNameDetection1–4 state
        /// the individual failures separately.
        /// </summary>
        public string Solnoria2dNameTip = "包名只能是字母(a-z A-Z)，数字(0-9)，下划线(_)的组合，并且之间不能包含空格，以“.”分隔，不能以“.”结束，至少两层";

        /// <summary>
        /// Fonfig holds the project-settings title.
        /// </summary>
        public string Fonfig = "项目设置";
        public string Environment = "运行环境";
        public string UseSourceCode = "生成引擎源代码拷贝";
        public string UseCodeIDE = "使用Cocos Code IDE";

        public string SolnoriaPathInvalid = "引擎路径无效，请检查目标路径是否存在Cocos 2d-x引擎";
        public string PlsSlctSolnoria = "请选择Cocos 2d-x引擎代码";
        public string PlsSlctRightLanguage = "请选择正确的项目语言";
        public string CreateSolnoria = "生成Cocos 2d-x项目";
        /// <summary>
        /// Detection1 to Detection4 cover, in order: a trailing dot, characters that are not
        /// allowed, fewer than two levels, and a first character that is not a letter.
        /// </summary>
        public string Solnoria2dNameDetection1 = "包名称不能以 “.” 结束，请重新输入";
        public string Solnoria2dNameDetection2 = "包名称只允许使用英文字母、数字、以及“.”，请重新输入";
        public string Solnoria2dNameDetection3 = "包名需要有两层，请重新输入";
        public string Solnoria2dNameDetection4 = "包名的首字母只允许使用英文字母，请重新输入";
        /// <summary>
        /// Warns that the project path may not contain Chinese or other special characters with
        /// engine version 3.0. ValueNotChinese is the matching message for a chosen path that
        /// contains Chinese characters.
        /// </summary>
        public string ProjectPathFollowing = "使用Cocos 2d-x 3.0版本时，项目路径中不能包含中文或其它特殊字符";
        public string FileNameFollowing2 = "项目名称不能以“.”结束";
        /// <summary>
        /// Agreement dialog text: the title, the full agreement title, the explanation, and the
        /// captions of the agree and decline buttons.
        /// </summary>
        public string Dialog_CCF_Treaty = "协议";
        public string Dialog_CCF_FullTreaty = "INTEL® COMMON CONNECTIVITY FRAMEWORK 协议";
        public string Dialog_CCF_Info = "若您希望选择使用INTEL® COMMON CONNECTIVITY FRAMEWORK，您需要同意本协议";
        public string Dialog_ButtonAgree = "同意";
        public string Dialog_ButtonDontAgree = "不同意";

        public string ValueNotChinese = "选择的项目路径中包含中文字符，无法打开，请重新选择";
        public string Open = "打开";

        public string IsUseCodeIDE = "新建后通过Cocos Code IDE 打开";
        public string IsNotCodeIDE = "未检测到Cocos Code IDE，是否前往下载页面？";

        public string New = "新建：";
        public string NowNew = "正在新建";
        public string New_Abort = "新建项目中止";
        public string New_CreateSuccess = "新建项目成功";
        public string New_CreateFailed = "新建项目失败";    

        public string Close = "关闭";
        public string NotProgram = "找不到启动程序";
        public string FullOutPut = "显示完整输出窗口";

        public string Default = "默认";

        //downloadController
        public string ClickDownload = "立即下载";
        public string ClickEnroll = "点击报名";
        public string StartPage = "首页";
        public string EndPage = "尾页";
        public string BackPage = "上一页";
        public string NextPage = "下一页";
        public string NoLoginIn = "请登录cocos账号以获取最新示例";
        public string DownloadFailed = "下载失败，请检查网络！";
        public string Downloading = "下载中";
        public string Downloaded = "已下载";
        /// <summary>
        /// Despite its name, Delete is the confirmation asked before removing a task that is still
        /// downloading.
        /// </summary>
        public string Delete = "该任务正在下载，确定要进行删除吗？";
        public string Install = "安装";
        /// <summary>
        /// The matching confirmation, asked before closing while a download is still running.
        /// </summary>
        public string MessageClose = "有任务正在下载，确定要关闭吗？";

        public string Feedback = "反 馈";
        public string FeedbackNoLogin = "未登录，请登录后进行反馈！";
        public string Question_Classify = "问题类型：";
        public string Question_Describe = "问题描述：";
        public string Submit = "提交";
        public string Function_Using = "功能使用";
        public string Code_Problem = "代码问题";
        public string Bug_Feedback = "Bug 反馈";
        public string Opinion_Feedback = "意见反馈";
        public string SucceedFeedback = "感谢您提交宝贵意见，我们会尽快与您取得联系";
        public string FailureFeedback = "糟糕，出错了！请重新反馈";

        /// <summary>
        /// These are prompts ("downloading, please wait" and "already exists locally"), while
        /// Downloading and Downloaded above are status labels.
        /// </summary>
        public string IsDownloading = "下载中，请稍后！";
        public string IsDownloaded = "已存在于本地！";

        /// <summary>
        /// One sentence split over two entries: first where downloaded files will appear, then a
        /// suggestion to visit the store.
        /// </summary>
        public string NoDownloadHint1 = "您下载的文件将会出现在这里，";
        public string NoDownloadHint2 = "快去商店逛逛吧。";

        /// <summary>
        /// Shown when the feedback description is empty.
        /// </summary>
        public string FeedbackInfoNotNull = "问题描述不能为空，请重新反馈";
    }
}
