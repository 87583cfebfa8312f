/*
 * Holds the simplified Chinese text of an editor's user interface as public static string fields
 * on one static class, grouped by regions for menus, commands, context menus, panels, tools,
 * animation and skeleton editing, property display, dialogs, message boxes, data errors, and the
 * launcher and installer pages. There are no methods and no shared state beyond the fields. Code
 * reads a text by its field name, and the runtime runs these initializers before the first access
 * to a static field of the class, so no call order is needed. Fields with identical text are still
 * independent.
 */
namespace Modules.Communal.MultiLanguage
{
	/// <summary>
	/// Every entry is a public static field that is not readonly, so any code can reassign a text
	/// at run time and all later readers see the new value. Each field keeps its initializer here
	/// until something replaces it. Entries holding "{0}", "{1}" or "{2}" are format strings; the
	/// rest are shown as they are.
	/// </summary>
	public static partial class LanguageInfo
	{
		#region Menu

		/// <summary>
		/// In "(_F)" the underscore marks the next letter as the menu access key in GTK-style
		/// labels. The spaces on both sides are part of the text and widen the menu header.
		/// </summary>
		public static string Menu_File = " 文件(_F) ";
		/// <summary>
		/// This is the same header without the access-key suffix. The other "_MacVer" entries
		/// follow the same pattern, keeping the padding spaces but dropping "(_X)". When one member
		/// of a pair is edited, the other needs the same change.
		/// </summary>
		public static string Menu_File_MacVer = " 文件 ";
		/// <summary>
		/// File menu items carry neither the padding spaces nor the "(_X)" access-key suffix of the
		/// top-level headers, so they need no "_MacVer" twin. Only the seven header entries in this
		/// region have one.
		/// </summary>
		public static string Menu_File_NewProject = "新建项目";
		public static string Menu_File_OpenProject = "打开项目";
		/// <summary>
		/// This reads "recently used projects". The same phrase appears inside
		/// "MessageBox266_ProjectNotFound", which asks whether to remove a missing project from
		/// this list. A rewording here should be copied there so the message still names the right
		/// list.
		/// </summary>
		public static string Menu_File_RecentProject = "最近使用项目";
		public static string Menu_File_CloseProject = "关闭项目";
		/// <summary>
		/// This saves the project. "Menu_File_SaveAs" below and "Dialog_SaveAs" hold the identical
		/// text "另存为" as separate fields, so editing one of them leaves the other unchanged.
		/// </summary>
		public static string Menu_File_SaveProject = "保存项目";
		public static string Menu_File_SaveAs = "另存为";
		/// <summary>
		/// The bare verb "导出" (export) and "Menu_File_ExportProject" ("export project") are
		/// separate entries. "Display_ExportProject" repeats the longer text as yet another field,
		/// so all copies must be edited to keep them in step.
		/// </summary>
		public static string Menu_File_Export = "导出";
		public static string Menu_File_ExportProject = "导出项目";
		/// <summary>
		/// The bare verb "导入" (import) heads five more specific import entries: project, template,
		/// resources, file and folder. Each is its own field with its own text, so none is built
		/// from this one.
		/// </summary>
		public static string Menu_File_Import = "导入";
		public static string Menu_File_ImportProject = "导入项目";
		public static string Menu_File_ImportTemplate = "导入模板";
		public static string Menu_File_ImportResources = "导入资源";
		/// <summary>
		/// "Property_ImportFile" holds the same text "导入文件" in the property region. The two are
		/// separate fields, and changing this menu label does not change the property-page button.
		/// </summary>
		public static string Menu_File_ImportFile = "导入文件";
		public static string Menu_File_ImportFolder = "导入文件夹";
		/// <summary>
		/// This reads "publish resources". The three entries after it all start with "发布到" (publish
		/// to) and end with "工程" (project), and the target tool's name sits between them in Latin
		/// script.
		/// </summary>
		public static string Menu_File_PublishRes = "发布资源";
		public static string Menu_File_PublishToCodeIDE = "发布到Cocos Code IDE工程";
		public static string Menu_File_PublishToXcode = "发布到Xcode工程";
		public static string Menu_File_PublishToVS = "发布到Visual Studio工程";
		/// <summary>
		/// The "Menu_Publish_" prefix differs from the "Menu_File_" entries around it. Readers must
		/// use the name exactly as declared, because C# resolves the field by name and not by its
		/// place in the list.
		/// </summary>
		public static string Menu_Publish_ExportSetting = "导出设置";
		/// <summary>
		/// This reads "exit". "Launcher_LogOut" holds the same two characters as a separate field,
		/// so the launcher's log-out label and this menu item can change independently.
		/// </summary>
		public static string Menu_File_Exit = "退出";


		/// <summary>
		/// The access key is E. Each top-level menu needs a distinct letter, or two headers compete
		/// for the same key.
		/// </summary>
		public static string Menu_Edit = " 编辑(_E) ";
		/// <summary>
		/// This Edit header has no "(_E)" suffix. It keeps the same padding spaces as "Menu_Edit",
		/// so the two headers differ only by the suffix.
		/// </summary>
		public static string Menu_Edit_MacVer = " 编辑 ";
		public static string Menu_Edit_Undo = "撤销";
		public static string Menu_Edit_Redo = "重做";
		/// <summary>
		/// These two toggles name drag modes. The last word, "尺寸" (size) or "缩放" (scale), is the
		/// word that the matching "Output_DragChange..." message puts in quotes, so both must
		/// change together to keep the wording consistent.
		/// </summary>
		public static string Menu_Edit_DragChangeSize = "拖动修改尺寸";
		public static string Menu_Edit_DragChangeScale = "拖动修改缩放";
		/// <summary>
		/// "StatusBar_ConfigIncomplete" quotes this exact text in square brackets as "[偏好设置]" to
		/// tell the user which item to click. If this label changes, that message needs the same
		/// words, or the hint names an item that is not there.
		/// </summary>
		public static string Menu_Edit_Preferences = "偏好设置";


		/// <summary>
		/// The access key is V. The "_MacVer" twin that follows drops "(_V)" but keeps both padding
		/// spaces.
		/// </summary>
		public static string Menu_View = " 视图(_V) ";
		public static string Menu_View_MacVer = " 视图 ";
		/// <summary>
		/// The text is only "锚点" (anchor point), the same as "Display_AnchorPoint". The show and
		/// hide entries further down add the state in full-width quotes after this same word.
		/// </summary>
		public static string Menu_View_VisibleAnchorPoint = "锚点";
		public static string Menu_View_VisibleRuler = "标尺";
		/// <summary>
		/// This reads "guides". Every guide entry below repeats "参考线", and "NewGuidesTitle" uses
		/// the same "新建参考线" as "Menu_View_NewGuides" for the dialog title. The two are separate
		/// fields.
		/// </summary>
		public static string Menu_View_Guides = "参考线";
		public static string Menu_View_ClearGuides = "清除参考线";
		public static string Menu_View_LockGuides = "锁定参考线";
		public static string Menu_View_NewGuides = "新建参考线";
		/// <summary>
		/// This reads "snap to guides". "吸附" is the snapping verb, and it is the only guide entry
		/// that describes a behaviour rather than an action on the guides.
		/// </summary>
		public static string Menu_View_AbsorptionGuides = "吸附参考线";
		/// <summary>
		/// This is a zoom header followed by its two actions, zoom in "放大画布" and zoom out "缩小画布".
		/// All three contain "画布" (canvas), which also appears in "MainTool_Canvas" and
		/// "StatusSlider_btn_Reset".
		/// </summary>
		public static string Menu_View_Cavas_Scale = "画布缩放";
		public static string Menu_View_Cavas_ScaleBig = "放大画布";
		public static string Menu_View_Cavas_ScaleSmall = "缩小画布";
	
	
		/// <summary>
		/// This is the Project menu header with access key P. The actions below come in pairs, each
		/// with a "...Last" twin.
		/// </summary>
		public static string Menu_Project = " 项目(_P) ";
		public static string Menu_Project_MacVer = " 项目 ";
		/// <summary>
		/// Package, publish and run each come in two forms: the plain action and a "...Last" form
		/// whose text starts with "使用上次设置" (use the last settings). For example, "执行打包" pairs with
		/// "使用上次设置打包".
		/// </summary>
		public static string Menu_Project_Package = "执行打包";
		public static string Menu_Project_PackageLast = "使用上次设置打包";
		public static string Menu_Project_Publish = "发布项目";
		public static string Menu_Project_PublishLast = "使用上次设置发布";
		/// <summary>
		/// "发布与打包" (publish and package) names both actions in one item. Unlike the three pairs
		/// around it, it has no "...Last" form.
		/// </summary>
		public static string Menu_Project_PublishPackage = "发布与打包";
		public static string Menu_Project_RunProject = "运行项目";
		public static string Menu_Project_RunLast = "使用上次设置运行";
	
		/// <summary>
		/// This is the Window menu header, with access key W and its padded "_MacVer" twin.
		/// </summary>
		public static string Menu_Window = " 窗口(_W) ";
		public static string Menu_Window_MacVer = " 窗口 ";
		/// <summary>
		/// This reads "restore default layout". It is the only item under the Window header in this
		/// region.
		/// </summary>
		public static string Menu_Window_Reset = "恢复默认布局";
	
	
		/// <summary>
		/// This is the Help menu header with access key H. Its items are show help, about, start
		/// the launcher and, further down, "Menu_Help_CheckUpdate".
		/// </summary>
		public static string Menu_Help = " 帮助(_H) ";
		public static string Menu_Help_MacVer = " 帮助 ";
		public static string Menu_Help_ShowHelp = "查看帮助";
		public static string Menu_Help_About = "关于Cocos Studio";
	    /// <summary>
	    /// This mixes Chinese "启动" (start) with a Latin word that stays untranslated.
	    /// "MessageBox226_LauncherStartFailed" reports a failure of this same action.
	    /// </summary>
	    public static string Menu_Help_StartLauncher = "启动Launcher";

	    /// <summary>
	    /// L is used here. F, E, V, P, W and H are already taken by the other top-level menus.
	    /// </summary>
	    public static string Menu_Language = " 语言(_L) ";
	    /// <summary>
	    /// This is the Language header without "(_L)". The padding spaces match the suffixed
	    /// header.
	    /// </summary>
	    public static string Menu_Language_MacVer = " 语言 ";
	    /// <summary>
	    /// Each language entry stays in its own language whatever the interface language, so a user
	    /// can always find the way back.
	    /// </summary>
	    public static string Menu_Language_SetEN = "English";
        /// <summary>
        /// Five language entries are declared here. "中文" is written in simplified script, the same
        /// script as every other text in this class.
        /// </summary>
        public static string Menu_Language_SetCN = "中文";
        public static string Menu_Language_SetJP = "日本語";
        public static string Menu_Language_SetKO = "한국어";
        public static string Menu_Language_SetSP = "Español";
		
		/// <summary>
		/// This reads "minimize". It and the next entry belong to the launcher window's menu, not
		/// to the editor's menu bar.
		/// </summary>
		public static string Menu_Launcher_Minimize = "最小化";
		public static string Menu_Launcher_AboutSolnoria = "关于cocos";

		/// <summary>
		/// Unlike "Menu_File_ImportProject", this label names a specific older project version. The
		/// two import items stay separate fields with different texts.
		/// </summary>
		public static string Scene_Menu_File_ImportProject = "导入1.6版本项目";
	
		/// <summary>
		/// This reads "create frame-sequence animation". "Display_FrameInterval" labels the
		/// interval between the frames of such a sequence.
		/// </summary>
		public static string Resource_Menu_CreateSerialFrames = "创建序列帧动画";
		/// <summary>
		/// This reads "duplicate file". "Command_Copy" is the plain copy verb and a different field
		/// with different text.
		/// </summary>
		public static string Resource_Menu_DuplicateFile = "复制文件";
		/// <summary>
		/// The inner quote marks are full-width Chinese quotes, not ASCII quotes, so they need no
		/// escaping in the C# literal.
		/// </summary>
		public static string Menu_View_ShowAnchorPoint = "锚点“显示”";
		/// <summary>
		/// This has the same shape as the show entry above: the anchor point word followed by the
		/// state "隐藏" (hide) in full-width quotes.
		/// </summary>
		public static string Menu_View_HideAnchorPoint = "锚点“隐藏”";
		
		#endregion
		
		#region Command
		/// <summary>
		/// These are generic verbs reused by several menus. Rename, delete and remove differ: "删除"
		/// deletes, while "移除" only takes an item out of a list or project.
		/// </summary>
		public static string Command_Rename = "重命名";
		public static string Command_Delete = "删除";
		/// <summary>
		/// "移除" (remove) is the same text as "Dialog_ButtonRemove". "MessageBox202_ConfirmDelete"
		/// contrasts deleting to the bin with removing from the project, which matches the split
		/// between this entry and "Command_Delete".
		/// </summary>
		public static string Command_Remove = "移除";
		public static string Command_Copy = "复制";
		public static string Command_Paste = "粘贴";
		public static string Command_Cut = "剪切";
	    /// <summary>
	    /// These are play and stop. "UIAnimation_ToolTip_Play" joins both verbs with a slash in a
	    /// single toggle tooltip instead of using these two fields.
	    /// </summary>
	    public static string Command_Play = "播放";
        public static string Command_Stop = "停止";
        public static string Command_Refresh = "刷新";
        /// <summary>
        /// This reads "clear all". "ContextMenu_Clear" holds the shorter "清空" (empty) as a separate
        /// field.
        /// </summary>
        public static string Command_ClearAll = "全部清除";
		
		/// <summary>
		/// "合图" (combined image) is the packed image that "NewFile_Plist" and
		/// "Display_Component_UIPackerModel" also name with that word. Create, edit and export are
		/// three separate commands built on it.
		/// </summary>
		public static string Command_CreateMergeImage = "新建合图";
		public static string Command_EditMergeImage = "编辑合图";
		public static string Command_ExportMergeImage = "导出合图";
		
		#endregion
		
		#region ContexMenu
		
		/// <summary>
		/// These are tab commands: close all, save all, and close everything except this one.
		/// "Command_Save" below is the single-item save.
		/// </summary>
		public static string Command_CloseAll = "关闭所有";
		public static string Command_SaveAll = "全部保存";
		public static string Command_CloseOther = "除此之外全部关闭";
		
		/// <summary>
		/// This reads "open containing folder". "Output_FailedToOpenDir" reports a failure of this
		/// same action with the shorter word "所在路径" (containing path).
		/// </summary>
		public static string Command_OpenDirectory = "打开所在文件夹";
		public static string Command_Save = "保存";
		public static string Command_NewFolder = "新建文件夹";
	
		/// <summary>
		/// These are context menu labels for the object tree and canvas. Most of them pair the add
		/// verb "添加" with the delete verb "删除" on the same object type.
		/// </summary>
		public static string ContexMenu_addPage = "添加子页面";
		public static string ContexMenu_addObject = "添加对象";
		public static string ContexMenu_delObject = "删除对象";
		public static string ContexMenu_addComponent = "添加组件";
		public static string ContexMenu_delComponent = "删除组件";
		public static string ContexMenu_addSprite = "添加精灵";
		public static string ContexMenu_editText = "编辑文本";
		/// <summary>
		/// Setting a button style covers three states. "ContexMenu_BackgroundNormal", "...Pressed"
		/// and "...Disabled" name them with the same words as "Display_NormalState",
		/// "Display_BtnDown" and "Display_Disable".
		/// </summary>
		public static string ContexMenu_setButtonStyle = "设置按钮样式";
		public static string ContexMenu_selected = "选中";
		/// <summary>
		/// This is the check box style. The check-mark states follow the background states below
		/// it.
		/// </summary>
		public static string ContexMenu_CheckboxStyle = "设置复选框样式";
		public static string ContexMenu_BackgroundNormal = "正常状态";
		public static string ContexMenu_BackgroundPressed = "按下状态";
		public static string ContexMenu_BackgroundDisabled = "禁用状态";
		/// <summary>
		/// "ContexMenu_CheckNormal" and "ContexMenu_CheckDisabled" repeat the texts of the
		/// background normal and disabled states. This group has no pressed entry for the check
		/// mark.
		/// </summary>
		public static string ContexMenu_CheckNormal = "正常状态";
		public static string ContexMenu_CheckDisabled = "禁用状态";
		public static string ContexMenu_SetImageResources = "设置图片资源";
		public static string ContexMenu_SetMapFile = "设置地图文件";
		/// <summary>
		/// "艺术数字" (art digits) is the label-atlas control that "Display_Component_UILableAtlas"
		/// names. The same term appears in both places, so a rename should cover both.
		/// </summary>
		public static string ContexMenu_SetLabelStyle = "设置艺术数字样式";
		/// <summary>
		/// This sets a custom font resource. "FondREsource" and "Display_FNTFile" hold "字体资源", the
		/// resource name without the verb.
		/// </summary>
		public static string ContexMenu_SetCustomFontRec = "设置自定义字体资源";
		public static string ContexMenu_SetLoadingBarStyle = "设置进度条样式";
		public static string ContexMenu_SetSliderStyle = "设置滑动条样式";
		public static string ContexMenu_BackgroundStyle = "背景底图";
		/// <summary>
		/// "内部样式" (inner style) pairs with "ContexMenu_BackgroundStyle" for the slider: one sets
		/// the background image, the other the inner image.
		/// </summary>
		public static string ContexMenu_InnerSliderStyle = "内部样式";
		/// <summary>
		/// Node and non-node style labels come in pairs, such as "节点正常样式" and "正常样式", and the same
		/// holds for pressed and disabled. Each node variant only puts "节点" in front.
		/// </summary>
		public static string ContexMenu_NodeNormalStyle = "节点正常样式";
		public static string ContexMenu_NormalStyle = "正常样式";
		public static string ContexMenu_NodePressedStyle = "节点按下样式";
		public static string ContexMenu_PressedStyle = "按下样式";
		public static string ContexMenu_NodeDisabledStyle = "节点禁用样式";
		public static string ContexMenu_DisabledStyle = "禁用样式";
	    /// <summary>
	    /// "占位文本" (placeholder text) matches "Placeholder_Text". This entry adds the verb "编辑"
	    /// (edit) in front of it.
	    /// </summary>
	    public static string ContexMenu_EditOccupyingText = "编辑占位文本";
        /// <summary>
        /// This reads "show ciphertext", a toggle for password display. "Set_password" and
        /// "Open_password" are the property labels for the same feature.
        /// </summary>
        public static string ContexMenu_ShowCiphertext = "显示密文";
	    public static string ContexMenu_Playback = "播放效果";
		public static string ContexMenu_SetSpriteFile = "设置粒子文件";
		/// <summary>
		/// This mixes Chinese with a Latin component name that stays untranslated, the same name
		/// "Display_Component_Armature" shows alone.
		/// </summary>
		public static string ContexMenu_SetArmatureFile = "设置Armature资源";
	    /// <summary>
	    /// This is a preview playback pair. Both end in "试听" (audition), with "播放" (play) or "停止"
	    /// (stop) in front.
	    /// </summary>
	    public static string ContexMenu_PlayAudio = "播放试听";
        public static string ContexMenu_StopPlay = "停止试听";
		public static string ContexMenu_SetAudioFile = "设置声音文件";
		/// <summary>
		/// These two use the prefix "ContextMenu_", while the other entries in this region use
		/// "ContexMenu_". Code has to spell each name exactly as declared.
		/// </summary>
		public static string ContextMenu_Clear = "清空";
		public static string ContextMenu_Ranking = "排列";
		#endregion
		
		#region UI_PAD
		/// <summary>
		/// These are panel titles, each a short word or two for a tab. "PropertyGridPad" has the
		/// same text "属性" as "Group_Property", as a separate field.
		/// </summary>
		public static string Animation = "动画";
		public static string PropertyGridPad = "属性";
		public static string ResourcePad = "资源";
		public static string Output = "输出";
		/// <summary>
		/// The text is "画布列表" (canvas list). "ResourcePad" holds "资源" (resources) separately, so
		/// the two panels show different titles.
		/// </summary>
		public static string ProjectResourcePad = "画布列表";
		public static string ComToolPad = "控件";
		public static string ObjectPad = "对象";
		
		/// <summary>
		/// These are group names for the control toolbox. "Control_Custom" has the same text
		/// "自定义控件" as "Display_Component_Group_Custom".
		/// </summary>
		public static string Control_BaseObject = "基础对象";
		public static string Control_3DControl = "3D控件";
		public static string Control_ContainerControl = "容器控件";
		public static string Control_Container = "容器";
		public static string Control_Custom = "自定义控件";
		public static string Control_3DCustom = "3D自定义控件";
		public static string Control_Other = "其它";
		public static string Custom_Extend = "自定义扩展";
		/// <summary>
		/// This reads "deprecated controls". "Preference_DeprecatedWidgets" is the preference that
		/// turns them on, and it reuses "过时控件".
		/// </summary>
		public static string Control_Deprecated = "过时的控件";

		#endregion
		
		#region MainTool
		
		/// <summary>
		/// These are three editor modes: animation, pose and normal. Each text ends in "模式" (mode),
		/// so a mode switcher that lists them side by side reads consistently.
		/// </summary>
		public static string MainTool_AnimateModeState = "动画模式";
        public static string MainTool_PoseModeState = "形体模式";
        public static string MainTool_NomalState = "普通模式";
		
		public static string MainTool_Canvas = "画布";
		public static string MainTool_Capacity = "透明度";
		/// <summary>
		/// The degree sign "°" is part of the text. Both rotate entries state the 90° step in the
		/// label itself, so a different step would need new text.
		/// </summary>
		public static string MainTool_ClockwiseRotation = "顺时针旋转90°";
		public static string MainTool_Contrarotate = "逆时针旋转90°";
		/// <summary>
		/// These are alignment labels. Six of them repeat the later "HT_" and "VT_" texts: left,
		/// right, top, bottom, and the horizontal and vertical centre. Each copy is its own field.
		/// </summary>
		public static string Align_Center = "中心点对齐";
		public static string Align_Left = "左对齐";
		public static string Align_Right = "右对齐";
		public static string Align_Top = "顶对齐";
		public static string Align_Bottom = "底对齐";
		/// <summary>
		/// This reads "align to origin". It has no "HT_" or "VT_" counterpart.
		/// </summary>
		public static string Align_OriginCenter = "原点对齐";
		public static string Align_HorizontalCenter = "水平居中";
		public static string Align_VerticalCenter = "垂直居中";
		/// <summary>
		/// These distribute items horizontally and vertically. The field names say equidistance,
		/// while the texts use "分布" (distribute).
		/// </summary>
		public static string Horizontal_Equidistance = "水平分布";
		public static string Vertical_Equidistance = "垂直分布";
		/// <summary>
		/// This reads "operate", the normal pointer tool. The next entry is the tool that moves the
		/// canvas.
		/// </summary>
		public static string MainTool2DWidget_normal = "操作";
		public static string MainTool2DWidget_CanvasOperation = "移动画布";
	    public static string MainTool_Color = "颜色";
        /// <summary>
        /// The "(*)" after "自定义" (custom) is literal text. It is not a format placeholder and needs
        /// no escaping in composite formatting.
        /// </summary>
        public static string MainTool_itemCustomSize = "自定义(*)";

        /// <summary>
        /// These are the translate, rotate and scale tool names. "MainTool_Rotate" and
        /// "MainTool_Rotation" hold the same "旋转" as separate fields, and "Display_Rotate" and
        /// "Display_Rotation" repeat it again.
        /// </summary>
        public static string MainTool_Translate = "平移";
        public static string MainTool_Rotate = "旋转";
        public static string MainTool_Rotation = "旋转";
        public static string MainTool_Scale = "缩放";
		public static string MainTool_Move = "移动";
		/// <summary>
		/// These four are full-sentence tooltips in two pairs. Centre versus pivot picks the
		/// reference point, and global versus local picks the coordinate space.
		/// </summary>
		public static string MainTool_Center = "将操作参考点切换为选中的所有物体组合的中心位置";
		public static string MainTool_Pivot = "将操作参考点切换为所选中的单一物体的原点位置";
		public static string MainTool_Global = "将参考坐标切换为画布的全局坐标";
		public static string MainTool_Local = "将参考坐标切换为操作物体的局部坐标";
		
		/// <summary>
		/// "\n" splits the message into two lines. Removing it joins the sentence and the click
		/// hint on one line.
		/// </summary>
		public static string StatusBar_ConfigIncomplete = "检测到当前运行环境配置不完整。\n点击进入[偏好设置]进行配置。";
		
		#endregion
		
		#region Animation
		
		/// <summary>
		/// "动作列表" (action list) is worded differently from "Animation_Menu_View_List", which says
		/// "动画列表" (animation list).
		/// </summary>
		public static string UI_AnimationList = "动作列表";
		public static string UI_KeyFrame = "关键帧";
		/// <summary>
		/// This one tooltip serves a toggle, and the slash shows that the same button both plays
		/// and stops. Pause and continue below are separate entries.
		/// </summary>
		public static string UIAnimation_ToolTip_Play = "播放/停止";
		public static string UIAnimation_ToolTip_Pause = "暂停";
		public static string UIAnimation_ToolTip_Continue = "继续";
		/// <summary>
		/// The literal names frame 0 as the first frame, so frame numbers count from zero. Joined
		/// with "第" and "帧", frame 10 reads "第10帧".
		/// </summary>
		public static string UIAnimation_ToolTip_FirstFrame = "第0帧";
		public static string UIAnimation_ToolTip_LastFrame = "最后一帧";
		public static string UIAnimation_ToolTip_NextFrame = "下一帧";
		public static string UIAnimation_ToolTip_PreviousFrame = "上一帧";
		/// <summary>
		/// Loop and play-once are the two playback choices. "UIAnimation_Text_Loop" asks the same
		/// thing as a yes-or-no question, "是否循环".
		/// </summary>
		public static string UIAnimation_ToolTip_Loop = "循环动画";
		public static string UIAnimation_ToolTip_PlayOnce = "播放一次";
		public static string UIAnimation_Text_Frame = "帧";
		public static string UIAnimation_Text_Loop = "是否循环";
		/// <summary>
		/// This is only the ordinal prefix. It is meant to be joined with a number and probably
		/// "UIAnimation_Text_Frame", so it reads wrong when shown alone.
		/// </summary>
		public static string UIAnimation_Text_No = "第";
		public static string UIAnimation_ToolTip_KeyFrame = "添加关键帧";
		/// <summary>
		/// This reads "frame time interval". It is a label with no number or unit inside the
		/// literal.
		/// </summary>
		public static string UIAnimation_Text_Interval = "帧时间间隔";
		public static string UIAnimation_Text_Minute = "秒";
		/// <summary>
		/// The leading spaces are part of the text and act as padding. The text ends at "第" (the
		/// ordinal prefix), so the caller must add the frame number and any suffix after it.
		/// </summary>
		public static string UIAnimation_ToolTip_MousePosition = "     鼠标位置： 第";
        /// <summary>
        /// This ends with an ASCII colon, where most labels here use the full-width "：". The unit
        /// "帧/秒" (frames per second) is a separate field, so a rate of 24 joined in order reads
        /// "播放速率:24帧/秒".
        /// </summary>
        public static string UIAnimation_Content_PlaySpeed = "播放速率:";
        public static string UIAnimation_Content_PlaySpeedUnit = "帧/秒";
		/// <summary>
		/// "添加动画" and "删除动画" are repeated in "Animation_AnimationListMenu_AddAnimation" and
		/// "...DeleAnimation" as separate fields, so both menus need the same edit.
		/// </summary>
		public static string UIAnimation_MenuText_AddAnimation = "添加动画";
		public static string UIAnimation_MenuText_DeleAnimation = "删除动画";
		public static string UIAnimation_MenuText_DelNode = "删除节点";
		public static string UIAnimation_MenuText_AddFrame = "添加帧";
		public static string UIAnimation_MenuText_DelFrame = "删除帧";
        /// <summary>
        /// "镜像参考" is the label for the reference-frame toggle, and the tooltip below asks whether
        /// to enable it. The front and back labels that follow name the frames before and after the
        /// current one.
        /// </summary>
        public static string UIAnimation_MenuText_checkOnion = "镜像参考";
        /// <summary>
        /// "\n" separates the question from the explanation in the tooltip.
        /// </summary>
        public static string UIAnimation_Tooltip_checkOnion = "是否开启镜像。\n如果是，则需要开启开始记录动画才可拖拽对象。";
        public static string UIAnimation_MenuText_labFront = "前";
        public static string UIAnimation_MenuText_labBack = "后";
        /// <summary>
        /// This reads "always show this frame". It keeps one chosen frame in the reference display.
        /// </summary>
        public static string UIAnimation_MenuText_addFrameToOnion = "始终显示该帧";
        /// <summary>
        /// These are two rename errors: the name already exists, or the name is empty. Both end
        /// with a full-width exclamation mark and ask for another name.
        /// </summary>
        public static string UIAnimation_MenuText_wrongName = "该名称已经存在，请选择其他名称！";
        public static string UIAnimation_MenuText_NullName = "名称不能设置为空，请选择其他名称！";
		
		/// <summary>
		/// These copy, paste and cut frames. "Animation_LineControl_CopyFrame" and "...PasteFrame"
		/// hold the same first two texts as separate fields.
		/// </summary>
		public static string UIAnimation_MenuText_CopyFrame = "复制帧";
		public static string UIAnimation_MenuText_PasteFrame = "粘贴帧";
		public static string UIAnimation_MenuText_CutFrame = "剪切帧";
		public static string UIAnimation_MenuText_Duration = "间隔";
		/// <summary>
		/// This reads "append the start frame as the last frame".
		/// </summary>
		public static string UIAnimation_AppendBeginFrame = "追加起始帧为最后一帧";
		public static string UIAnimation_MenuText_Begin = "起始";
        /// <summary>
        /// This label's text appears word for word inside "UIAnimation_Tooltip_checkOnion", which
        /// tells the user to turn recording on. A rewording here should be copied there, or the
        /// tooltip names a control that no longer exists.
        /// </summary>
        public static string UIAnimation_MenuText_AutoKey = "开始记录动画";
        /// <summary>
        /// This has three lines joined by "\n": the question, the "yes" behaviour and the "no"
        /// behaviour.
        /// </summary>
        public static string UIAnimation_ToolTip_AutoKey = "是否开始记录动画。\n如果是，则节点属性改变时会自动在时间轴面板记录一帧。\n如果否，则需要手动在时间轴面板添加帧。";
        /// <summary>
        /// These are zoom for the timeline and its best-fit zoom level.
        /// </summary>
        public static string UIAnimation_ZoomTimeline = "缩放时间轴";
		public static string UIAnimation_AdjustTimeline = "时间轴最佳缩放比例";
		
		/// <summary>
		/// "动画列表" (animation list) is also the text of "AnimationListMenu_AnimationList" and
		/// "Display_AnimationName". The three are separate fields.
		/// </summary>
		public static string Animation_Menu_View_List = "动画列表";
		public static string Animation_AnimationListMenu_AddAnimation = "添加动画";
		public static string Animation_AnimationListMenu_CopyAnimation = "复制动画";
		public static string Animation_AnimationListMenu_DeleAnimation = "删除动画";

	    public static string AnimationListMenu_AnimationList = "动画列表";
	    public static string AnimationListMenu_ManageAnimationList = "管理动画列表";
		
		/// <summary>
		/// These are the frame-range labels (start, end, single frame) and the nested-animation
		/// type.
		/// </summary>
		public static string Animation_StratFrame = "起始帧";
		public static string Animation_EndFrame = "结束帧";
		public static string Animation_SingleFrame = "单帧";
		public static string Animation_InnerAction = "嵌套动画";
		public static string Animation_Type = "类型";
		
		/// <summary>
		/// This is the tree menu for nodes: add, copy, delete, then four moves. "上移一层" and "下移一层"
		/// move one level, while "置于顶部" and "置于底部" move to the top or bottom.
		/// </summary>
		public static string Animation_BoneTreetMenu_AddNode = "添加节点";
		public static string Animation_BoneTreetMenu_CopyNode = "复制节点";
		public static string Animation_BoneTreetMenu_DeleteNode = "删除节点";
		public static string Animation_BoneTreetMenu_NodeMoveUp = "上移一层";
		public static string Animation_BoneTreetMenu_NodeMoveDown = "下移一层";
		public static string Animation_BoneTreetMenu_NodeMoveTop = "置于顶部";
		public static string Animation_BoneTreetMenu_NodeMoveBottom = "置于底部";
		
		/// <summary>
		/// This is the timeline row menu. Select and deselect, add and delete, show and hide, copy
		/// and paste, tween and cancel tween, then select all and invert selection come as pairs.
		/// </summary>
		public static string Animation_LineControl_SelectFrame = "选中帧";
		public static string Animation_LineControl_Uncheck = "取消选中";
		public static string Animation_LineControl_AddFrame = "添加帧";
		public static string Animation_LineControl_DeleteFrame = "删除帧";
		public static string Animation_LineControl_ShowFrame = "显示帧";
		public static string Animation_LineControl_HideFrame = "隐藏帧";
		public static string Animation_LineControl_CopyFrame = "复制帧";
		public static string Animation_LineControl_PasteFrame = "粘贴帧";
		public static string Animation_LineControl_TweenFrame = "补间帧";
		public static string Animation_LineControl_CancelTweenFrame = "取消补间帧";
		public static string Animation_LineControl_SelectAllFrame = "全选帧";
		public static string Animation_LineControl_ReverseFrame = "反选帧";
		
		/// <summary>
		/// These are curve presets versus custom curves, and the title for frame curve settings.
		/// </summary>
		public static string Animation_DrawCurve_CustomCurve = "自定义";
		public static string Animation_DrawCurve_DefaultCurve = "预设";
		public static string Animation_DrawCurve_FrameCurveSetting = "帧曲线设置";
		
		/// <summary>
		/// These bind and unbind. "Skeleton_UnBindingSuccess" reports a finished unbind with the
		/// same "解绑".
		/// </summary>
		public static string Skeleton_Binding = "绑定";
		public static string Skeleton_Unbinding = "解绑";
		/// <summary>
		/// "\n" puts the shortcut title "(T)" on its own first line above the description.
		/// </summary>
		public static string Skeleton_ViewTooltip = "图解视图 (T)\n快捷查看骨骼关系，调整骨骼层级，设置骨骼父子关系";
		/// <summary>
		/// This is the same text as "Skeleton_ViewTooltip" before " (T)". The view name and its
		/// tooltip stay in step only if both are edited.
		/// </summary>
		public static string Skeleton_SkeletonView = "图解视图";
		/// <summary>
		/// "{0}" takes the bone count. The string has one placeholder, so exactly one argument is
		/// needed.
		/// </summary>
		public static string Skeleton_BoneNum = "骨骼数量：{0}";
		/// <summary>
		/// "{0}" takes the skin count, and it is formatted the same way as "Skeleton_BoneNum".
		/// </summary>
		public static string Skeleton_SkinNum = "皮肤数量：{0}";
		/// <summary>
		/// These are the hide-skin and hide-skeleton toggles. The note after them says a skin's
		/// blending always follows its bone.
		/// </summary>
		public static string Skeleton_HideSkin = "隐藏皮肤";
		public static string Skeleton_HideSkeleton = "隐藏骨骼";
		public static string Skeleton_BoneSkinBlendInfo = "皮肤的混合始终与其骨骼相同";
		
		/// <summary>
		/// "{0}" takes the bone name that already exists. A name with braces is safe as an
		/// argument; only braces typed into this literal would need doubling.
		/// </summary>
		public static string Skeleton_BoneAlreadyExist  = "重命名失败，名称为{0}的骨骼已存在";
		/// <summary>
		/// "创建骨骼" creates a bone, while "Skeleton_CreateFlagGradeBone" creates a sibling bone, "平级"
		/// meaning the same level.
		/// </summary>
		public static string Skeleton_CreateBone = "创建骨骼";
		
		public static string Skeleton_UnBindingSuccess = "解绑成功";
		/// <summary>
		/// These are display names for a single bone and a whole skeleton. "Group_Armature" uses
		/// the same "骨骼" as "Display_BoneObject".
		/// </summary>
		public static string Display_BoneObject = "骨骼";
		public static string Display_SkeletonObject = "骨架";
		public static string Skeleton_CreateFlagGradeBone = "创建平级骨骼";
		#endregion
		
		#region Display
			#region ParticleProperty
		
			/// <summary>
			/// The mixed indentation inside the nested regions has no effect. The fields all belong
			/// to the same class.
			/// </summary>
			public static string Display_Particle_Duration = "发射持续时间";
		/// <summary>
		/// Entries whose text ends in "浮动值" label the random variance of the property named before
		/// them. For example, "发射角度" and "发射角度浮动值" are the emit angle and its variance.
		/// </summary>
		public static string Display_Particle_PositionX = "发射位置X浮动值";
		public static string Display_Particle_PositionY = "发射位置Y浮动值";
		/// <summary>
		/// This reads "particle count". Its value is a count, while the neighbours are angles,
		/// speeds, sizes or colours.
		/// </summary>
		public static string Display_Particle_ParticleNum = "粒子数量";
		public static string Display_Particle_Angle = "发射角度";
		public static string Display_Particle_AngleVarialbe = "发射角度浮动值";
		public static string Display_Particle_EmiiterMode = "发射模式";
		public static string Display_Particle_Speed = "速度";
		public static string Display_Particle_SpeedVarialbe = "速度浮动值";
		public static string Display_Particle_GravityX = "重力X";
		public static string Display_Particle_GravityY = "重力Y";
		/// <summary>
		/// The text is radial acceleration, "径向加速度", and the next field is its variance. Tangential
		/// acceleration and its variance follow in the same pattern.
		/// </summary>
		public static string Display_Particle_SpeedVar = "径向加速度";
		public static string Display_Particle_SpeedVarvarialbe = "径向加速度浮动值";
		public static string Display_Particle_TangentialAccel = "切线加速度";
		public static string Display_Particle_TangentialAccelVarialbe = "切线加速度浮动值";
		public static string Display_Particl_Life = "生命";
		public static string Display_Particle_LeftVarialbe = "生命浮动值";
		/// <summary>
		/// Start and end size each have a variance entry, and so do start and end spin angle below.
		/// </summary>
		public static string Display_Particle_StartSize = "开始大小";
		public static string Display_Particle_StartSizeVarialbe = "开始大小浮动值";
		public static string Display_Particle_EndSize = "结束大小";
		public static string Display_Particle_EndSizeVarialbe = "结束大小浮动值";
        public static string Display_Particle_StartRotationAngle = "开始自转角度";
		public static string Display_Particle_StartRotationAngleVarialbe = "开始自转角度浮动值";
        public static string Display_Particle_EndRotationAngle = "结束自转角度";
		public static string Display_Particle_EndRotationAngleVarialbe = "结束自转角度浮动值";
		/// <summary>
		/// The colour entries are one colour, one alpha, and four variance entries for R, G, B and
		/// A for the start colour. The same six then repeat for the end colour.
		/// </summary>
		public static string Display_Particle_StartColor = "开始颜色";
		public static string Display_Particle_StartColorAlpha = "开始颜色透明度";
		public static string Display_Particle_StartColorRVarialbe = "开始颜色R浮动值";
		public static string Display_Particl_StartColorGVarialbe = "开始颜色G浮动值";
		public static string Display_Particle_StartColorBVarialbe = "开始颜色B浮动值";
		public static string Display_Particle_StartColorAVarialbe = "开始颜色A浮动值";
		public static string Display_Particle_EndColor = "结束颜色";
		public static string Display_Particle_EndColorAlpha = "结束颜色透明度";
		public static string Display_Particle_EndColorRVarialbe = "结束颜色R浮动值";
		public static string Display_Particle_EndColorGVarialbe = "结束颜色G浮动值";
		public static string Display_Particle_EndColorBVarialbe = "结束颜色B浮动值";
		public static string Display_Particle_EndColorAVarialbe = "结束颜色A浮动值";
		/// <summary>
		/// These are the source and destination blend labels, which end the particle property list
		/// together with texture name.
		/// </summary>
		public static string Display_Particle_SourceBlend = "源混合方式";
		public static string Display_Particle_DestBlend = "目标混合方式";
        public static string Display_Particle_TextureName = "纹理名称";
		
		#endregion
		
			#region CameraDisplay
		  /// <summary>
		  /// This starts the general group for the camera, followed by alias, dock point, position,
		  /// field of view, view size and clip planes.
		  /// </summary>
		  public static string Group_Routine = "常规";
		  public static string Display_Alias = "别名";
		  public static string Display_PositionType = "停靠点";
		  public static string Display_Position = "坐标";
		  /// <summary>
		  /// "FOV" stays in Latin letters inside ASCII parentheses after the Chinese term.
		  /// </summary>
		  public static string Display_Fov = "视角(FOV)";
		  public static string Display_ViewSize = "视口大小";
		  public static string Display_ClipPlane = "剪裁面";
		  /// <summary>
		  /// "相机标识" (camera flag) and "相机标识位" (camera flag bit) differ only by the final "位".
		  /// "Display_Component_LightMask" and "...LightFlag" follow the same pair pattern.
		  /// </summary>
		  public static string Display_CameraFlag = "相机标识";
		  public static string Display_Camera_Flag = "相机标识位";
	      /// <summary>
	      /// This is the sky box group: an enable toggle and six face images. The "SkyBoxError_"
	      /// messages list the same six faces in the order up, down, left, right, front, back.
	      /// </summary>
	      public static string Group_SkyBox = "天空盒";
	      public static string Display_SkyBox_Enabled = "显示";
	      public static string Display_SkyBox_Left = "左图";
	      public static string Display_SkyBox_Right = "右图";
	      public static string Display_SkyBox_Up = "上图";
	      public static string Display_SkyBox_Down = "下图";
	      public static string Display_SkyBox_Front = "前图";
	      public static string Display_SkyBox_Back = "后图";
		
		#endregion
		
		#region 3DSprite、3DEntity
		/// <summary>
		/// Axis labels come in two forms: "X轴" with the word for axis, used for rotation, and the
		/// bare letters "X", "Y" and "Z".
		/// </summary>
		public static string RotationX  = "X轴";
		public static string RotationY  = "Y轴";
		public static string RotationZ  = "Z轴";
		public static string Axis3D_X =  "X";
		public static string Axis3D_Y =  "Y";
		public static string Axis3D_Z =  "Z";
		/// <summary>
		/// These are move, rotate and scale for 3D objects. "Display_Rotate" and "Display_Rotation"
		/// both hold "旋转".
		/// </summary>
		public static string Display_Move = "位移";
		public static string Display_Rotate = "旋转";
		public static string Display_ScaleOp = "缩放";
		/// <summary>
		/// This reads "model file". "Display_Component_Sprite3D_Description" names the file types
		/// the model accepts.
		/// </summary>
		public static string Display_Model_File =  "模型文件";
		
		#endregion
		
		#region 3dparticel、particel
		/// <summary>
		/// This reads "particle file". "Display_ParticleFile" holds the same text as a separate
		/// field.
		/// </summary>
		public static string Display_Particle_File =  "粒子文件";
		#endregion
			
		#region AdvancedProperties
		
		/// <summary>
		/// "高级属性" (advanced properties) is also the text of "Category_AdvancedProperties".
		/// </summary>
		public static string Group_Advanced = "高级属性";
		/// <summary>
		/// "{0}" takes the object count. For example, 3 formats as "3个对象". "Property_ManyObject" is
		/// a separate text without a count.
		/// </summary>
		public static string Property_Object = "{0}个对象";
		public static string Property_ManyObject = "很多个对象";
		
		/// <summary>
		/// "字体资源" (font resource) is also the text of "Display_FNTFile".
		/// </summary>
		public static string FondREsource = "字体资源";

		/// <summary>
		/// These are start and end opacity, then "标识样式" (mark style, the same text as
		/// "Display_MarkResource"), then four margins in the order left, right, top, bottom.
		/// </summary>
		public static string BeginObacity  = "起始不透明度"; 
		public static string EndObacity  = "结束不透明度"; 
		public static string LogoStyle  = "标识样式"; 
		public static string LeftEdge  = "左边距"; 
		public static string RightEdge  = "右边距"; 
		public static string TopEdge  = "上边距"; 
		public static string BottomEdge  = "下边距";
		
		/// <summary>
		/// This is image size, followed by the near and far planes as the single characters "近" and
		/// "远".
		/// </summary>
		public static string Display_ImageSize = "图片大小";
		public static string Display_NearPlane = "近";
		public static string Display_FarPlane  = "远";
		
		/// <summary>
		/// These are the UV animation settings: speed along U and V, then rows, columns and frames
		/// per second.
		/// </summary>
		public static string Display_USpeed = "U方向速度";
		public static string Display_VSpeed = "V方向速度";
		public static string Display_RowNumber = "行数";
		public static string Display_ColumnNumber = "列数";
		public static string Display_FramesPerSecond = "每秒帧数";
		
		/// <summary>
		/// Width and height are single characters, followed by the UV animation switch and its
		/// speed.
		/// </summary>
		public static string Display_ResourceWidth = "宽";
		public static string Display_ResourceHeight = "高";
		public static string  Display_AnimationSwitch = "UV动画开关";
		public static string Display_AnimationSpeed = "动画速度";
		
		/// <summary>
		/// These are the texture animation switch, grid rows and columns, frame rate, then
		/// billboard facing with three modes: default, facing the camera point, and facing the
		/// camera plane.
		/// </summary>
		public static string Display_TextureSwitch = "纹理动画开关";
		public static string Display_TextureRowAndColumn = "行列";
		public static string Display_Framerate = "帧率";
		public static string Display_BillBoardMode = "朝向";
		/// <summary>
		/// The capitalised field names identify the billboard modes, and their texts are ordinary
		/// labels.
		/// </summary>
		public static string SLICE_BILLBOARD_NONE  = "默认朝向";
		public static string SLICE_BILLBOARD_VIEW_POINT_ORIENTED = "朝向摄像机点";
		public static string SLICE_BILLBOARD_VIEW_PLANE_ORIENTED = "朝向摄像机面";
		/// <summary>
		/// These are visibility, cascade colour and cascade alpha. "Display_CascadeColorValue" and
		/// "Display_CascadeTransparency" further down label the values.
		/// </summary>
		public static string Display_Visible = "可见性";
		public static string Display_CascadeColor =  "颜色级联";
		public static string Display_CascadeAlpha = "透明度级联";
		/// <summary>
		/// This is a slash-joined show/hide toggle text, like "Display_Select_UnSelect".
		/// </summary>
		public static string Display_Show_Hide  =  "显示/隐藏";
		public static string Display_Rotation = "旋转";
		/// <summary>
		/// These are skew and its X and Y parts. "Property_SkewHorizontal" and "...Vertical" give
		/// the shorter direction words.
		/// </summary>
		public static string Display_RotationSkew = "倾斜";
		public static string Display_RotationSkewX = "X轴倾斜";
		public static string Display_RotationSkewY = "Y轴倾斜";
		public static string Display_Scale = "缩放";
		/// <summary>
		/// "逻辑标签" (logic tag) is the text, and name and file follow it.
		/// </summary>
		public static string Display_Target = "逻辑标签";
		public static string Display_Name = "名称";
		public static string Display_File = "文件";
		
		public static string Display_ImageResource =  "图片资源";
		/// <summary>
		/// This labels the slider button's anchor point.
		/// </summary>
		public static string Display_UISliderButtonAnchor = "滑动按钮锚点";
		
		/// <summary>
		/// This is the background music group: volume, music file and play control, followed by a
		/// collision area label.
		/// </summary>
		public static string Group_BackgroundMusic = "背景音乐";
		public static string Display_Volome = "音量";
		public static string Display_MusicFile = "音乐文件";
		public static string Display_PlayControl = "播放控制";
		public static string Display_CollisionZone = "碰撞区域";
		
		/// <summary>
		/// These are the armature group and its file label.
		/// </summary>
		public static string Group_Armature = "骨骼";
		public static string Display_ArmatureFile = "骨骼文件";
		
		/// <summary>
		/// This is the particle group, with its file, preview and particle control labels.
		/// </summary>
		public static string Group_Particle = "粒子";
		public static string Display_ParticleFile = "粒子文件";
		 public static string MainTool_Preview = "预览";
		public static string Display_ParticlePlay = "粒子控制";
		
		/// <summary>
		/// These are the tile map group and its file. "Display_Component_Map_Description" says this
		/// control imports TMX files.
		/// </summary>
		public static string Group_TmxMap = "Tmx地图";
		public static string Display_MapFile = "地图文件";
		
		public static string Group_Property = "属性";
		public static string Display_PropertyFile = "属性文件";
		
		/// <summary>
		/// This is the audio group: audio type, loop, file and play control. "Display_AudioPlay"
		/// and "Display_PlayControl" both read "播放控制".
		/// </summary>
		public static string Group_Audio = "声音";
		public static string Display_AudioEnum = "声音类型";
		public static string Display_Loop = "循环";
		public static string Display_AudioFile = "音频文件";
		public static string Display_AudioPlay = "播放控制";
		
		/// <summary>
		/// This is the sprite group: file, crop rect and scale value.
		/// </summary>
		public static string Group_Sprite = "精灵";
		public static string Display_SpriteFile = "精灵文件";
		public static string Display_SpriteRect = "精灵剪裁区域";
		public static string Display_SpriteScale = "缩放值";
		
		/// <summary>
		/// These are the "项目节点" (project node) and "地图" (map) component names.
		/// </summary>
		public static string Display_Component_ProjectElement = "项目节点";
		public static string Display_Component_Map = "地图";
		
		/// <summary>
		/// These are the light settings: type, flag bit, flag, intensity, enable, range and angle.
		/// "Display_Component_Light3D_Description" lists four light kinds: directional, point, spot
		/// and ambient.
		/// </summary>
		public static string Display_Component_LightType = "光源类型";
		public static string Display_Component_LightFlag = "光源标识位";
		public static string Display_Component_LightMask = "光源标识";
		public static string Display_Component_Intensity = "强度";
		public static string Display_Component_LightEnable = "开启光源";
		public static string Display_Component_Range = "范围";
		public static string Display_Component_Angle = "角度";
	
		/// <summary>
		/// Each component has a display name and a "_Description" tooltip. The descriptions name
		/// the accepted file formats, such as TMX here, plist for particles and MP3 or WAV for
		/// audio.
		/// </summary>
		public static string Display_Component_Map_Description = "地图控件可支持导入TMX格式文件";
		public static string Display_Component_Particle = "粒子";
		public static string Display_Component_Particle_Description = "添加一个粒子控件以导入plist文件实现粒子特效";
		public static string Display_Component_Armature = "Armature";
		public static string Display_Component_Armature_Description = "Armature控件支持Cocos Studio 1.x动画编辑器导出的.ExportJson资源";
		
		/// <summary>
		/// These report an import of a missing or incomplete local resource, then a wrong plist
		/// file.
		/// </summary>
		public static string Dialog_ImportResource_ErrorMessage = "本地资源不存在, 或资源不完整";
		public static string Dialog_PlistErrorMessage = "使用了错误的plist文件";
		/// <summary>
		/// These are the custom property component and the autoplay setting.
		/// </summary>
		public static string Display_Component_Property = "自定义属性";
		public static string Display_Auto_Play = "自动播放";
		
		public static string Display_Component_Audio = "声音";
		public static string Display_Component_Audio_Description = "添加一个声音文件以导入声音文件，支持MP3/WAV等格式";
		
		
		/// <summary>
		/// This is the sprite name and its description, which says an image resource can be
		/// imported into it.
		/// </summary>
		public static string Display_Component_Sprite = "精灵";
		public static string Display_Component_Sprite_Description = "添加一张精灵控件，可导入图片资源";
		
		/// <summary>
		/// These are the 3D components: model, billboard and light. Their descriptions follow
		/// separately.
		/// </summary>
		public static string Display_Component_Sprite3D = "模型";
		public static string Display_Component_Slice3D = "广告牌";
		public static string Display_Component_Light3D = "光源";
		public static string Display_Component_Light3D_Description = "3D场景光照效果，支持平行光，点光源，聚光灯，环境光。";
		/// <summary>
		/// The model formats c3b and obj are named inside the text, separated by an ASCII comma and
		/// a space.
		/// </summary>
		public static string Display_Component_Sprite3D_Description = "3D世界的基础对象，用来代表一个3D物体，可以导入c3b, obj文件到此模型";
		/// <summary>
		/// "Display_Component_Node3D" and "Display_Component_Entity" carry the same name "节点" and
		/// the same description, as separate fields.
		/// </summary>
		public static string Display_Component_Node3D = "节点";
		public static string Display_Component_Node3D_Description = "添加一个节点作为容器";
		/// <summary>
		/// These are the 3D particle and the camera. The camera description says a scene can hold
		/// several cameras.
		/// </summary>
		public static string Display_Component_Particle3D = "3D粒子";
		public static string Display_Component_Particle3D_Description = "添加一个粒子控件以导入PU文件实现粒子特效";
		public static string Display_Component_Camera = "摄像机";
		public static string Display_Component_Camera_Description = "用来捕捉场景并显示给玩家的设备，一个场景中可以有多个";
		/// <summary>
		/// These are the canvas, entity, primitive and logic component names. "C++逻辑组件" keeps the
		/// language name in Latin script.
		/// </summary>
		public static string Display_Component_Canvas = "画布";
		public static string Display_Component_Entity = "节点";
		public static string Display_Component_Entity_Description = "添加一个节点作为容器";
		public static string Display_Component_Primitive = "图元组件";
		public static string Display_Component_Logic = "C++逻辑组件";
		
		/// <summary>
		/// These are the component group names, general and custom.
		/// </summary>
		public static string Display_Component_Group_General = "通用";
		public static string Display_Component_Group_Custom = "自定义控件";

		/// <summary>
		/// These are UI widget names and descriptions. Each description is one sentence that also
		/// lists the properties the widget offers.
		/// </summary>
		public static string Display_Component_UICheckBox = "复选框";
		public static string Display_Component_UICheckBox_Description = "复选框是一种可同时选中多项的基础控件，您可设置他的各种样式，以及选中状态";
		/// <summary>
		/// The image view description mentions nine-slice, written "九宫格", which is the same word
		/// the "Display_Sudoku" entries use.
		/// </summary>
		public static string Display_Component_UIImageView = "图片";
		public static string Display_Component_UIImageView_Description = "添加一张可以设置九宫格的图片";
		public static string Display_Component_UILable = "文本";
		public static string Display_Component_UILable_Description = "添加一个文本，可以设置字体、字号、对齐等样式或属性";
		public static string Display_Component_UILableAtlas = "艺术数字";
		/// <summary>
		/// The described rule is a worked number. An image 240 pixels wide holding 12 characters
		/// gives each digit a width of 240 / 12 = 20 pixels and the full image height.
		/// </summary>
		public static string Display_Component_UILableAtlas_Description = "可以通过一张PNG/JPG图片实现艺术数字的效果，每个数字的高为图片的高，宽为图片总长度除以所含字符的个数";
		/// <summary>
		/// "Display_Component_Container" sits between the list view's name and its description but
		/// is a separate container label.
		/// </summary>
		public static string Display_Component_UIListview = "列表容器";
		public static string Display_Component_Container = "容器";
		public static string Display_Component_UIListview_Description = "添加一个列表容器，可以设置列表滑动方向、列表子控件间隔等属性";
		public static string Display_Component_UIPageView = "翻页容器";
		/// <summary>
		/// The page view description says only basic containers can be added. "OutputMessage"
		/// states a similar rule as an error text.
		/// </summary>
		public static string Display_Component_UIPageView_Description = "添加一个具有翻页效果的容器，只能添加基础容器";
		/// <summary>
		/// The description for the basic container lists clipping, fill colour and background
		/// image.
		/// </summary>
		public static string Display_Component_UIPanel = "基础容器";
		public static string Display_Component_UIPanel_Description = "添加一个基础容器，可以设置是否裁切子元素、填充颜色、背景图片资源等属性";
		public static string Display_Component_UIScrollview = "滚动容器";
		public static string Display_Component_UIScrollview_Description = "添加一个滚动容器，可以实现触屏上的滚动效果，能够设置滚动区域、滚动方向等属性";
		public static string Display_Component_UISlider = "滑动条";
		public static string Display_Component_UISlider_Description = "滑动条可以设置滑动进度，滑动按钮样式等，用户可通过移动滑动按钮在相应的控件中显示对应的值";
		/// <summary>
		/// These are the text area and the input field. The input field description lists password
		/// mode and length limit, which "Open_password" and "Length_limit" label.
		/// </summary>
		public static string Display_Component_UITextArea = "文本区";
		public static string Display_Component_UIField = "输入框";
		public static string Display_Component_UIField_Description = "输入框可以让用户输入文本信息，您可以设置输入框的字号、字体、密码模式、长度限制、文本等属性";
		/// <summary>
		/// These are the loading bar and then the bitmap font. "FNT字体" keeps the file type in Latin
		/// letters.
		/// </summary>
		public static string Display_Component_UILoadingBar = "进度条";
		public static string Display_Component_UILoadingBar_Description = "通过进度条可以显示处理任务的速度、完成度，您可以设置进度条的样式";
		public static string Display_Component_UILableBMFont = "FNT字体";
		public static string Display_Component_UILableBMFont_Description = "可以通过设置FNT字体文件实现各种艺术字体";
		/// <summary>
		/// This is the node container. Unlike its neighbours, it has no description entry.
		/// </summary>
		public static string Display_Component_UINodeContainer = "节点容器";
		
		/// <summary>
		/// These reset to default values and clear files. "Menucontext_" is the prefix as declared.
		/// </summary>
		public static string Scene_Menucontext_ResetDefault = "重置默认值";
        public static string Menucontext_ClearFiles = "清空资源";
        /// <summary>
        /// This is the button name and its description, which lists normal, pressed and disabled
        /// states, the same three as the button style menu.
        /// </summary>
        public static string Display_Component_UIButton = "按钮";
		public static string Display_Component_UIButton_Description = "按钮是控制用户点击事件的开关，有正常、按下、禁用三种状态，您可以为他们设置样式及文本";
		
		/// <summary>
		/// These are the feature group and the display state.
		/// </summary>
		public static string Group_Feature = "特性";
		public static string Display_State = "显示状态";
		
		/// <summary>
		/// These are the packer settings: export type, sort algorithm, max size, rotation, any
		/// size, trim and padding.
		/// </summary>
		public static string Display_Component_UIPackerModel = "合图";
		public static string Display_ExportType = "类型";
		public static string Display_SortAlgorithm = "排序算法";
		public static string Display_MaxSize = "最大尺寸";
		public static string Display_AllowRotation = "可旋转";
		public static string Display_AllowAnySize = "任意尺寸";
		public static string Display_AllowTrim = "自动裁切";
		public static string Display_PicturePadding = "间隙";
		/// <summary>
		/// This is flip with its vertical and horizontal parts, followed by horizontal and vertical
		/// alignment.
		/// </summary>
		public static string Display_Flip = "翻转";
		public static string Display_VFlip = "垂直翻转";
		public static string Display_HFlip = "水平翻转";
		public static string Display_HAlign = "水平对齐";
		public static string Display_VAlign = "垂直对齐";
		/// <summary>
		/// These are state labels. "Display_NormalState" and "Display_Disable" repeat the texts of
		/// "ContexMenu_BackgroundNormal" and "...Disabled".
		/// </summary>
		public static string Display_NormalState = "正常状态";
		public static string Display_BtnDown = "按下状态";
		public static string Display_Disable = "禁用状态";
		public static string Display_MakeDisabled = "设为禁用";
		/// <summary>
		/// These are the check box images: normal background, selected mark and unselected mark.
		/// </summary>
		public static string Display_Select_UnSelect = "选中/取消";
		public static string Display_NormalImage = "常态底图";
		public static string Display_SelectImage = "标识图选中";
		public static string Display_UnSelectImage = "标识图未选中";
		public static string Display_MarkResource = "标识样式";
		/// <summary>
		/// These are render level, interactivity, colour blend and opacity. "MainTool_Capacity"
		/// reads "透明度" (transparency), while this entry reads "不透明度" (opacity).
		/// </summary>
		public static string Display_RenderLevel = "层级";
		public static string Display_CanUse = "交互性";
		public static string Display_ColorBlend = "颜色混合";
		public static string Display_Capacity = "不透明度";
		/// <summary>
		/// These three are font family names, not labels. Changing them changes what name is shown,
		/// and possibly what is matched against.
		/// </summary>
		public static string Display_FontStyleOne = "宋体";
		public static string Display_FontStyleTwo = "黑体";
		public static string Display_FontStyleThree = "微软雅黑";
		/// <summary>
		/// These are font style, font file, font size and interaction animation.
		/// </summary>
		public static string Display_FontStyle = "字体风格";
		public static string Display_FontFile = "字体文件";
		public static string Display_FontSize = "字号";
		public static string Display_Animation = "交互动画";
		/// <summary>
		/// These are text and text scale, a tag image, then label atlas settings: first character,
		/// character width and character height.
		/// </summary>
		public static string Display_Text = "文本";
		public static string Display_TextScale = "文本缩放";
		public static string Display_TagImage = "标签图片";
		public static string Display_LabelFirstChar = "标签首字符";
		public static string Display_LabelCharWidth = "标签字符宽";
		public static string Display_LabelCharHeight = "标签字符高";
		public static string Display_ImageResources = "背景样式";
		/// <summary>
		/// These are progress and its type, then panel width and height. "Display_Width" and
		/// "Display_Height" repeat "宽度" and "高度".
		/// </summary>
		public static string Display_Progress = "进度";
		public static string Display_ProgressType = "类型";
		public static string Display_PannelWidth = "宽度";
		public static string Display_PannelHeight = "高度";
		/// <summary>
		/// This is clip content, and the shorter "裁切" follows it.
		/// </summary>
		public static string Display_Clip = "裁切内容";
		public static string Display_ClipName = "裁切";
		public static string Display_Width = "宽度";
		public static string Display_Height = "高度";
		public static string Display_BackgroundImage = "背景图片";
		/// <summary>
		/// This is node style and its three states, normal, pressed and disabled, each prefixed
		/// with "节点".
		/// </summary>
		public static string Display_NodeResource = "节点样式";
		public static string Display_NodeNormalState = "节点正常状态";
		public static string Display_NodePressDownState = "节点按下状态";
		public static string Display_NodeDisableState = "节点禁用状态";
		/// <summary>
		/// These are slider progress, animation list, font resource, anchor point, then display
		/// area width and height.
		/// </summary>
		public static string Display_SliderProgress = "滑动进度";
		public static string Display_AnimationName = "动画列表";
		public static string Display_FNTFile = "字体资源";
		public static string Display_AnchorPoint = "锚点";
		public static string DisPlay_AreaWidth = "显示区域宽";
		public static string DisPlay_AreaHeight = "显示区域高";
		
		/// <summary>
		/// These are scroll area, slide direction and scroll direction. "滑动" and "滚动" are different
		/// words, so the two direction labels differ.
		/// </summary>
		public static string Description_ScrollAreaWidth = "滚动区域";
		public static string Description_SlipDirection = "滑动方向";
		public static string Description_ScrollDirection = "滚动方向";
		public static string Display_TextColor = "文本颜色";
		
		public static string Category_AdvancedProperties = "高级属性";
		/// <summary>
		/// These are inertia duration and easing frequency, bounce, and duration.
		/// </summary>
		public static string Display_InertiaDuration = "惯性持续时间";
		public static string Display_InertiaInchingFrequency = "惯性缓动频率";
		public static string Display_OpenResilience = "回弹效果";
		public static string Display_Duration = "持续时间";

		/// <summary>
		/// These are the show-progress-bar toggle and the inner progress bar.
		/// </summary>
		public static string Display_ShowProgressBar = "显示进度条";
		public static string Display_InternalProgressBar = "内部进度条";
		/// <summary>
		/// "{0}" takes the list of supported file types as one preformatted string.
		/// </summary>
		public static string Display_SupportFileTypes = "支持文件类型：{0}";
		/// <summary>
		/// These are length, parent name, tween flag, frame interval and layer index.
		/// </summary>
		public static string Display_Length = "长度";
		public static string Display_FeatherName = "父级名称";
		public static string Display_TweenFrame = "是否补间帧";
		public static string Display_FrameInterval = "序列帧间隔";
		public static string Display_LayerIndex = "层级索引";
		/// <summary>
		/// These are export project and its target label, then crop simulation and coordinate.
		/// </summary>
		public static string Display_ExportProject = "导出项目";
		public static string Display_ImportTo = "导出到";
		public static string Display_CropSimulation = "模拟裁切";
		public static string Display_Coordinate = "坐标";
		/// <summary>
		/// These are frame events, frame visibility, render resources and lock.
		/// </summary>
		public static string Display_FrameEvents = "帧事件";
		public static string Display_FrameVisiable = "帧可见性";
		public static string Display_RenderResources = "渲染资源";
		public static string Display_Lock = "锁定";
		/// <summary>
		/// This is position, then the password group: set password, enable password and character
		/// style.
		/// </summary>
		public static string States_Position = "位置";
		public static string Set_password = "设置密码";
		public static string Open_password = "开启密码";
		public static string Character_Style = "字符样式";
		
		/// <summary>
		/// These are the input length limit and the placeholder text.
		/// </summary>
		public static string Length_limit = "长度限制";
		public static string Placeholder_Text = "占位文本";
		
		/// <summary>
		/// These are the position and size group, easing, size percentage and size scale.
		/// </summary>
		public static string Group_PosAndSize = "位置与尺寸";
		public static string Display_TweenEasing = "缓动";
		public static string Display_SizePercentage = "尺寸百分比";
		public static string Display_SizeScale = "尺寸比例";
	
		/// <summary>
		/// These are the cascade colour value and the cascade transparency.
		/// </summary>
		public static string Display_CascadeColorValue = "级联颜色值";
		public static string Display_CascadeTransparency = "级联透明度";
		
		/// <summary>
		/// This reads "adapt to resolution".
		/// </summary>
		public static string Adapt_Screen = "自适应分辨率";

		/// <summary>
		/// These are the bone settings: set the bone end point, length, colour tag, and whether to
		/// play the bone animation.
		/// </summary>
		public static string Display_SetBoneEndPoint = "设置骨骼长度";
		public static string Display_BoneLength = "骨骼长度";
		public static string Display_BoneColor = "颜色标记";
		public static string Display_IsRunAction = "播放骨骼动画";

		/// <summary>
		/// This reads "位置" (position), the same as "States_Position" and "TextBlock_Position".
		/// </summary>
		public static string Display_Position3D = "位置";
	
		/// <summary>
		/// This is background fill: one colour, start and end colours with gradient direction for a
		/// gradient, and background opacity.
		/// </summary>
		public static string Single_color_set = "背景颜色";
		public static string Start_color_set = "起始颜色";
		public static string End_color_set = "结束颜色";
		public static string Changed_Direction = "渐变方向";
	    public static string Background_color_transparency = "背景不透明度";
        /// <summary>
        /// This is the fill header with three options: none, solid colour and gradient. "无" is the
        /// none option.
        /// </summary>
        public static string Fill_color = "背景填充";
        public static string Color_none = "无";
        public static string Color_solid = "纯色背景";
        public static string Color_gradient = "渐变背景";
	    
	    /// <summary>
	    /// These are the custom colour picker title and its select button.
	    /// </summary>
	    public static string Color_TitleText = "自定义颜色选取";
	    public static string Color_buttonOK = "选择";
		
		/// <summary>
		/// These are the blend header, its source and target, and then the blend mode names.
		/// </summary>
		public static string Animation_Blend_Blend = "混合";
        public static string Animation_Blend_MixSource = "混合源";
        public static string Animation_Blend_MixAim = "混合目标";
		
		/// <summary>
		/// The blend mode names come in two groups. Each is a short label only.
		/// </summary>
		public static string Animation_Blend_Normal = "一般";
		public static string Animation_Blend_Layout = "图层";
		public static string Animation_Blend_ChangeDark  = "变暗";
		public static string Animation_Blend_Multiply = "正片叠底";
		public static string Animation_Blend_ChangeLight = "变亮";
		public static string Animation_Blend_ColorFilter = "滤色";
		public static string Animation_Blend_SurperPosition = "叠加";
		public static string Animation_Blend_HighLight = "强光";
		
		public static string Animation_Blend_Increase = "增加";
		public static string Animation_Blend_Minus = "减去";
		public static string Animation_Blend_Difference = "差值";
		public static string Animation_Blend_Reverse = "反向";
		public static string Animation_Blend_Alpha = "透明度";
		public static string Animation_Blend_Clear = "擦除";
		/// <summary>
		/// These are the nine-slice settings: size, enable, control width and height, and adapt
		/// mode. "grid_sudoku" and "grid_sudoku_size" both read "尺寸".
		/// </summary>
		public static string grid_sudoku = "尺寸";
		public static string Open_sudoku = "开启九宫格";
		public static string Control_width	= "控件宽";
		public static string Control_height = "控件高";
		public static string Control_mode = "自适应";
		
		/// <summary>
		/// Each nine-slice label appears twice, as a "Description_" field and a "Display_" field
		/// with the same text.
		/// </summary>
		public static string Description_BasemapSudoku = "底图九宫格";
		public static string Display_BasemapSudoku = "底图九宫格";
		public static string Description_InternalSudoku  = "内部九宫格";
		public static string Display_InternalSudoku = "内部九宫格";
		public static string Display_Sudoku = "九宫格";
		
		/// <summary>
		/// This says nine-slice cannot be adjusted while no image is set.
		/// </summary>
		public static string Display_Scale9Notification = "未设置图片时无法调整九宫格";
        /// <summary>
        /// These are the sky box errors. Each lists all six faces in the same order and names one
        /// condition: all set, equal and square size, same file extension, same encoding.
        /// </summary>
        public static string SkyBoxError_FullNum = "上图，下图，左图，右图，前图，后图需要全部设置，才可以正常显示";
        public static string SkyBoxError_Size = "上图，下图，左图，右图，前图，后图宽高必须一致且每张图片的宽高必须相等，才可以正常显示。";
        public static string SkyBoxError_Format = "上图，下图，左图，右图，前图，后图后缀名必须一致，才可以正常显示。";
        public static string SkyBoxError_Encoded = "上图，下图，左图，右图，前图，后图图片编码格式必须一致，才可以正常显示。";
		#endregion

		#endregion
		
		#region GuidePage
		/// <summary>
		/// This is preview, then the relative size units: percentage of parent, pixel value and
		/// pixel.
		/// </summary>
		public static string Property_Preview = "预览";
		public static string Property_ParentPercentage = "相对父容器的百分比";
		public static string Property_PixelValue = "像素值";
		public static string Property_Pixel = "像素";
		/// <summary>
		/// These are import actions for file, map, particle, audio and font.
		/// </summary>
		public static string Property_ImportFile = "导入文件";
		public static string Property_ImportMap = "导入地图文件";
		public static string Property_ImportParticle = "导入粒子文件";
		public static string Property_ImportAudio = "导入声音文件";
		public static string Property_ImportFont = "导入字体文件";
		
		/// <summary>
		/// These are the four corners, then left-to-right and right-to-left.
		/// </summary>
		public static string BOTTOM_LEFT = "左下角";
		public static string BOTTOM_RIGHT = "右下角";
		public static string TOP_LEFT = "左上角";
		public static string TOP_RIGHT = "右上角";
		public static string Left_To_Right = "从左到右";
		public static string Right_To_Left = "从右到左";
		public static string HT_Left  = "左对齐";
		public static string HT_Center = "水平居中";
		public static string HT_Right = "右对齐";
		public static string VT_Top = "顶对齐"; 
		public static string VT_Center = "垂直居中"; 
		public static string VT_Bottom = "底对齐";
		/// <summary>
		/// These are vertical, horizontal, and both.
		/// </summary>
		public static string Vertical = "垂直";
		public static string Horizontal = "水平";
		public static string Vertical_Horizontal = "垂直与水平";
		/// <summary>
		/// This is the callback method. "（无）" uses full-width parentheses for the none choice,
		/// followed by custom class and user data.
		/// </summary>
		public static string CallBack_Method = "回调方法";
		public static string CallBack_None = "（无）";
		public static string CallBack_ClassName = "自定义类";
		public static string Custom_UserData = "用户数据";
		/// <summary>
		/// These copy the file path and copy the file name.
		/// </summary>
		public static string Property_CopyPhyDir = "复制文件路径";
		public static string Property_CopyFileName = "复制文件名";
		
		/// <summary>
		/// These are the skew direction words, reset, colour picker, pin and stretch, custom size
		/// and reset size.
		/// </summary>
		public static string Property_SkewHorizontal = "水平";
		public static string Property_SkewVertical = "垂直";
		public static string Property_Reset = "重置";
		public static string Property_ColorPicker = "取色器";
		public static string Property_PinAndSizing = "固定与拉伸";
		public static string Property_CustomSize = "自定义尺寸";
		public static string Property_ResetSize = "重置尺寸";
	
		/// <summary>
		/// These are file type names for scene, layer, node, skeleton and 3D scene.
		/// "NewFile_Scene3D" and "Property_Scene3DFile" both read "3D场景".
		/// </summary>
		public static string Property_SceneFile = "场景文件";
		public static string Property_LayerFile = "图层文件";
		public static string Property_NodeFile = "节点文件";
		public static string Property_SkeletonFile = "骨骼文件";
		public static string Property_Scene3DFile = "3D场景";
		public static string Property_SaveColorHere = "在此保存颜色";

	    /// <summary>
	    /// This tooltip marks a property as animatable. "Property_OutlineTip" says only TTF and TTC
	    /// fonts support an outline.
	    /// </summary>
	    public static string Property_AnimationTip = "该属性可以作为动画帧属性";
	    public static string Property_OutlineTip = "只有TTF、TTC字体支持描边功能";
		/// <summary>
		/// These are outline size, colour and enable, then shadow colour, offset, blur radius and
		/// enable.
		/// </summary>
		public static string Property_OutlineSize = "描边宽度";
		public static string Property_OutlineColor = "描边颜色";
		public static string Property_OutlineEnabled = "启用描边";
		public static string Property_ShadowColor = "阴影颜色";
		public static string Property_ShadowOffset = "阴影偏移量";
		public static string Property_ShadowBlurRadius = "阴影深度";
		public static string Property_ShadowEnabled = "启用阴影";
		
		/// <summary>
		/// This is the degree unit text "度" for angle values.
		/// </summary>
		public static string Property_Angle = "度";
		
		/// <summary>
		/// This reads "online help".
		/// </summary>
		public static string guide_OnlineHelper = "在线帮助";


		/// <summary>
		/// This is the reset canvas button.
		/// </summary>
		public static string StatusSlider_btn_Reset = "重置画布";


		/// <summary>
		/// These are layout align and relative layout.
		/// </summary>
		public static string UI_ProjectContexMenu_LayoutAlign = "布局对齐";
		public static string UILayoutContainer_LayOut_Relative = "相对布局";
		/// <summary>
		/// This is the label of a help toggle.
		/// </summary>
		public static string CCBReport_toggleButtonHelp  = "帮助";
		/// <summary>
		/// The trailing space inside the literal is part of the text.
		/// </summary>
		public static string OpenProect  = "打开工程 ";
		public static string UI_ControlLayout_txtSize  = "尺寸";

		
		/// <summary>
		/// These are child alignment for the list view, and size.
		/// </summary>
		public static string UIListVIew_ChildAlignment  = "子控件对齐";
		public static string grid_sudoku_size = "尺寸";

		
		/// <summary>
		/// This is the child spacing for list containers.
		/// </summary>
		public static string Category_Component_Children_Interval = "子控件间隔";
		/// <summary>
		/// The literal lists the 12 characters "./0123456789": dot, slash and ten digits. The image
		/// width must split evenly into 12. For example, 360 pixels gives 30 pixels per character.
		/// </summary>
		public static string TextAtlasResourceExplain = "注：图片必须由“./0123456789”12个等宽字符组成";
			
		/// <summary>
		/// This reads "layer size".
		/// </summary>
		public static string Layer_size = "图层尺寸";
		

		/// <summary>
		/// These are dialog button texts: OK, cancel, yes, no and return come first.
		/// </summary>
		public static string Dialog_ButtonOK  = "确定";
		public static string Dialog_ButtonCancel = "取消";
		public static string Dialog_ButtonYes = "是";
		public static string Dialog_ButtonNo = "否";
		public static string Dialog_ButtonReturn = "返回";
		/// <summary>
		/// These are add, edit, remove, close, move up, move down and select all.
		/// "Dialog_ButtonRemove" repeats "Command_Remove".
		/// </summary>
		public static string Dialog_ButtonAdd = "添加";
		public static string Dialog_ButtonEdit = "编辑";
		public static string Dialog_ButtonRemove = "移除";
		public static string Dialog_ButtonClose = "关闭";
		public static string Dialog_ButtonMoveUp = "上移";
		public static string Dialog_ButtonMoveDown = "下移";
		public static string Dialog_ButtonSelectAll = "全选";
		/// <summary>
		/// The square brackets are literal text, not format markers, so this string can be
		/// formatted or shown as it is.
		/// </summary>
		public static string Dialog_ResolutionTooltip = "[全选/反选]：选中的项会出现在工具栏分辨率下拉框内";
		/// <summary>
		/// These are the resolution label, new, don't save, and the new project and new solution
		/// titles.
		/// </summary>
		public static string Dialog_Resolution = "分辨率";
		public static string Dialog_ButtonNew = "新建";
		public static string Dialog_ButtonDontSave = "不保存";
		public static string Dialog_NewProject = "新建项目";
		public static string Dialog_NewSolution = "新建解决方案";
		public static string Dialog_ProjectName = "项目名称";
		
		/// <summary>
		/// These are project path and browse, replace, save as, and save to.
		/// </summary>
		public static string Dialog_ProjectPath = "项目路径";
		public static string Dialog_ButtonBrowse = "浏览";
		public static string Dialog_ButtonReplace = "替换";
		public static string Dialog_SaveAs = "另存为";
		public static string Dialog_SaveAsPath = "另存到";
		/// <summary>
		/// Add sub-control and the about and license entries sit in this dialog group.
		/// </summary>
		public static string ContexMenu_AddSubComponent = "添加子控件";
		public static string Helper_About = "关于Cocos Studio";
		public static string Helper_Authorize = "授权";
		
		/// <summary>
		/// These are for exporting packed images into separate pieces. The labels end with the
		/// full-width colon "：", and the two radio buttons trim or keep blank edges.
		/// </summary>
		public static string Dialog_ExportPlist_txtLocation = "导出位置";
		public static string Dialog_ExportPlist_file = "合图文件：";
        public static string Dialog_ExportPlist_Dir = "导出目录：";
		public static string Dialog_ExportPlist_EdgeSetting = "边缘设置：";
		public static string Dialog_ExportPlist_windowTile = "导出碎图";
		public static string Dialog_ExportPlist_radioBtnClip = "剪裁空白边缘";
		public static string Dialog_ExportPlist_radioBtnEdge = "保留空白边缘";

		/// <summary>
		/// This is the export format.
		/// </summary>
		public static string Dialog_ExportPlist_ExportFormat = "导出格式";
		
		/// <summary>
		/// These are the export directory checks: pick a directory, it is empty, it is not valid,
		/// and a file with the same name exists.
		/// </summary>
		public static string Dialog_SelectExportPath  = "请选择导出目录";
		public static string Dialog_ExportPathEmpty = "导出目录不能为空";
		public static string Dialog_IllegalExportPath = "不合法的导出目录，请重新进行选择";
		public static string Dialog_ExportFileExist = "导出目录下已经存在同名文件，是否继续进行导出？(如继续将覆盖原有文件)";
		
		/// <summary>
		/// These are code and path labels, then three conflict buttons: apply to all, keep both and
		/// skip.
		/// </summary>
		public static string Dialog_Code = "代码";
		public static string Dialog_Path = "路径";
		public static string  Dialog_Button_ApplyToAll = "全部应用";
		public static string  Dialog_Button_SaveBoth = "保留两者";
		public static string  Dialog_Button_Skip = "跳过";
	
		/// <summary>
		/// This is the title for picking resources to import.
		/// </summary>
		public static string Select_File = "选择要导入的资源";
		
		/// <summary>
		/// This asks whether to save the items listed after it. The list itself is not part of the
		/// text.
		/// </summary>
		public static string Dialog_PleaseSaveFiles = "是否保存对以下各项的更改？";
		
		public static string AllReplacement = "全部选择";
		
		/// <summary>
		/// This reads "完成" (finish), the last step button.
		/// </summary>
		public static string guide_LastOne = "完成";
		

		public static string ResourceReplacementWindow = "资源替换";
		
	    /// <summary>
	    /// This is the retry button.
	    /// </summary>
	    public static string Dialog_ButtonRetry = "重试";


		/// <summary>
		/// These are the new project options: extra features and optimization, with a default
		/// choice and two compiler optimizations. The compiler names stay in Latin letters.
		/// </summary>
		public static string Dialog_New_Addition = "附加功能";
		public static string Dialog_New_Optimize = "优化参数";
		public static string Dialog_New_X86Null = "默认";
		public static string Dialog_New_X86GCC = "GCC优化";
		public static string Dialog_New_X86ICC = "ICC编译 (Intel C++编译器)";
		/// <summary>
		/// These are progress and result texts for creating a project: creating, show detailed
		/// output, aborted, succeeded and failed, then engine version.
		/// </summary>
		public static string Dialog_New_NewPrj = "新建：";
		public static string Dialgo_New_NowCreating = "正在新建";
		public static string Dialog_New_ShowOuput = "显示详细输出信息";
		public static string Dialog_New_Abort = "新建项目中止";
		public static string Dialog_New_CreateSuccess = "新建项目成功";
		public static string Dialog_New_CreateFailed = "新建项目失败";
		public static string Dialog_New_EngineVersion = "引擎版本";
		
		/// <summary>
		/// These are project templates. Each has a name and a "Des" description.
		/// </summary>
		public static string NewSolution_EmptyResource = "空白资源项目";
		public static string NewSolution_EmptyResourceDes = "用于创建空白游戏资源解决方案";
		public static string NewSolution_EmptyComplete  = "空白完整项目";
		public static string NewSolution_EmptyCompleteDes  = "一套完整的游戏解决方案。依托Cocos Studio的强大功能，配合Cocos Framework和IDE，从项目创建到游戏发布，一气呵成";
		/// <summary>
		/// These are the template filter groups: all, project, sample and custom.
		/// </summary>
		public static string NewSolution_GroupAll  = "全部";
		public static string NewSolution_GroupProject = "项目";
		public static string NewSolution_GroupSample = "示例";
		public static string NewSolution_GroupCustom = "自定义";
		
		/// <summary>
		/// These are wizard steps and navigation: step one picks the type, step two sets the
		/// information, then next and previous.
		/// </summary>
		public static string NewSolution_StepOne  = "选择项目类型";
		public static string NewSolution_StepTwo = "设置项目信息";
		public static string NewSolution_Next  = "下一步";
		public static string NewSolution_Previous = "上一步";
		/// <summary>
		/// This is screen orientation. "Display_Vertical" and "Display_Horizontal" give portrait
		/// and landscape.
		/// </summary>
		public static string NewSolution_ScreenOrientation = "屏幕方向";
		
		/// <summary>
		/// These are short one-line descriptions for Lua, C++ and JS projects.
		/// </summary>
		public static string NewSolution_LuaDes = "支持更多的扩展控件";
		public static string NewSolution_CppDes = "具有更高效的性能";
	    public static string NewSolution_JsDes = "高性能HTML5跨终端解决方案";
		/// <summary>
		/// These are x86 support and optimization, with descriptions for the default and GCC
		/// choices.
		/// </summary>
		public static string NewSolution_SupportX86  = "支持x86架构CPU";
		public static string NewSolution_OptimizeType = "优化方式";
		
		public static string NewSolution_X86DefaultDes = "基本优化方式，实现对x86架构CPU设备的支持";
		public static string NewSolution_X86GCCDes  = "GNU编译器套件优化，实现对x86架构CPU设备的支持";

		/// <summary>
		/// This is the wait message shown while creating a project.
		/// </summary>
		public static string NewSolution_NowCreating = "正在创建新项目，请稍候";
		
		/// <summary>
		/// This reads "project type".
		/// </summary>
		public static string NewSolution_SolutionType = "项目类型";
		public static string NewSolution_SolnoriaProject = "Cocos项目";  
		/// <summary>
		/// This tooltip explains what is lost without the framework: C++ projects and x86 Android
		/// phones.
		/// </summary>
		public static string NewSolution_NoFwTooltip = "不使用Cocos Framework将无法创建C++语言项目，且项目将不支持x86架构的Android手机。";
		
	    /// <summary>
	    /// This is the new file dialog: title, name, description, and size in pixels with width and
	    /// height.
	    /// </summary>
	    public static string NewFile_Title = "新建文件";
		public static string NewFile_FileName = "文件名称";
	    public static string NewFile_FileDescription = "描述";
		public static string NewFile_FileSize = "大小";
		public static string NewFile_Pixel = "像素";
		public static string NewFile_Width = "宽";
		public static string NewFile_Height = "高";
		/// <summary>
		/// These are the file types: scene, packed image, layer, node, skeleton animation and 3D
		/// scene. Each has a long description below whose name ends in "Des".
		/// </summary>
		public static string NewFile_Scene = "场景";
		public static string NewFile_Plist = "合图";
		public static string NewFile_Layer = "图层";
	    public static string NewFile_AnimationNode = "节点";
	    public static string NewFile_Skeleton = "骨骼动画";
		public static string NewFile_Scene3D = "3D场景";
		/// <summary>
		/// This is shown when the name already exists, and it has no placeholder.
		/// </summary>
		public static string NewFile_SameName = "该名称已存在，请使用其他名称";
		/// <summary>
		/// Inside the literal, "\\" is one backslash and "\"" is one double quote. The user sees
		/// the list / \ : * ? " &lt; &gt; |.
		/// </summary>
		public static string NewFile_WrongName = "文件名不能包含中文及其字符，不能包含系统限制字符（/ \\ : * ? \" < > |）";
		/// <summary>
		/// These are long descriptions, one per file type. Each is one paragraph with no line
		/// break.
		/// </summary>
		public static string NewFile_SceneDes = "场景可用来创建关卡、游戏场景等。游戏里关卡、版块的切换也就是一个一个场景的切换，就像在电影中变换舞台和场地一样；同时场景是图层的容器，包含了所有需要显示的游戏元素";
	    public static string NewFile_PlistDes = "在游戏开发过程中会用到非常多图片资源，无论导入还是导出这些资源都会影响速度。合图功能可以将多个图片合成为一张，从而大幅提升加载、导出时的运行效率";
	    public static string NewFile_NodeDes = "节点是场景图的基本元素，场景图的元素必须是节点对象或者是节点对象的子类";
		public static string NewFile_LayerDes = "图层与场景不同，图层通常包含的是直接在屏幕上呈现的内容，并且可以接受用户的输入事件，包括触摸，加速度计和键盘输入等；图层可以单独设置画布大小";
		public static string NewFile_Scene3DDes = "3D场景可用来创建3D游戏需要的场景、关卡、特效、核心战斗画面等3D元素";
		public static string NewFile_SkeletonDes = "骨骼可用于制作角色动画。将骨骼顶点作为关节，使骨骼互相关联，组成骨架结构。通过设置这些骨骼的属性可以驱动蒙皮，最终形成骨骼动画。";
		
		/// <summary>
		/// This is the publish dialog: title, default, custom, project language, always ask,
		/// success and failure.
		/// </summary>
		public static string Dialog_Publish_Title = "发布";
		public static string Dialog_Publish_Default = "默认";
		public static string Dialog_Publish_Custom = "自定义";
		public static string  Dialog_Publish_Language = "项目语言";
		public static string Dialog_Publish_AlwaysAsk = "总是询问";
		public static string Dialog_Publish_Success  = "发布项目成功";
		public static string Dialog_Publish_Failed  = "发布项目失败";
		
		/// <summary>
		/// "{0}" takes the file name whose letter case differs from the file on disk.
		/// </summary>
		public static string Dialog_Publish_FileCheck = "警告：{0}与本地文件名称大小写不一致，有可能造成Android以及iOS平台运行失败。";
		
		/// <summary>
		/// This is a checkbox for having installed the zip version, followed by the path prompt for
		/// the IDE.
		/// </summary>
		public static string Dialog_Publish_HaveInstalledZip  = "我已安装Zip版"; 
		public static string Dialog_Publish_SelectCodeIDE  = "请选择Cocos Code IDE所在路径";

		/// <summary>
		/// These are type selection, publish type and package type, then the two platform projects.
		/// </summary>
		public static string Dialog_Publish_TypeSelection = "类型选择";
		public static string Dialog_PublishType = "选择发布类型";
		public static string Dialog_PackageType  = "选择打包类型"; 
		public static string Dialog_Publish_Android = "Android项目";
		public static string Dialog_Publish_iOS = "iOS项目";
		/// <summary>
		/// This is settings, then three publish targets, each starting with "发布为" (publish as).
		/// </summary>
		public static string Dialog_Publish_Setting  = "设置";
		public static string Dialog_Publish_CodeIDE = "发布为Code IDE工程";
		public static string Dialog_Publish_VS = "发布为Visual Studio工程";
		public static string Dialog_Publish_Xcode = "发布为Xcode工程";
		/// <summary>
		/// This is package project, then the two package kinds. Each names its file extension in
		/// parentheses.
		/// </summary>
		public static string Dialog_PackageProject = "项目打包";
		public static string Dialog_AndroidPackage = "Android安装包 (.apk)";
		public static string Dialog_iOSPackage = "iOS安装包 (.ipa)";
		/// <summary>
		/// These are import results: success, "导入完成" (import completed), failed, and in progress.
		/// </summary>
		public static string Dialog_Import_Success = "导入成功";
		public static string Dialog_Import_Warring = "导入完成";
		public static string Dialog_Import_Failed  = "导入失败";
		public static string Dialog_Import_Importing   = "正在导入";
	
		/// <summary>
		/// "{0}" takes the version number. The literal already adds the "v" prefix, so the argument
		/// should not include it.
		/// </summary>
		public static string Dialog_About_Version = "版本：v{0}";
		/// <summary>
		/// These are link labels for the official site, microblog and forum.
		/// </summary>
		public static string Dialog_About_Web = "官网";
		public static string Dialog_About_Weibo = "微博";
		public static string Dialog_About_Forum = "论坛";
		
		/// <summary>
		/// This asks whether to download the framework that the current operation needs.
		/// </summary>
		public static string CodeSupplyment_NeedFramework = "当前操作需要使用Cocos Framework，是否进行下载？";
		/// <summary>
		/// This is the upgrade title and its results, then four needs-upgrade messages, one each
		/// for an unspecified operation, publish, package and run.
		/// </summary>
		public static string CodeSupplyment_ProjectUpgrade = "项目升级";
		public static string CodeSupplyment_UpgradeSuccess = "项目升级成功";
		public static string CodeSupplyment_UpgradeFailed = "项目升级失败";
		public static string CodeSupplyment_NeedUpgradeUnknown = "执行当前操作前需要对项目进行升级";
		public static string CodeSupplyment_NeedUpgradePublish = "发布项目前需要将项目升级为包含源代码的完整项目";
		public static string CodeSupplyment_NeedUpgradePackage = "执行项目打包前需要将项目升级为包含源代码的完整项目";
		public static string CodeSupplyment_NeedUpgradeRun = "运行项目前需要将项目升级为包含源代码的完整项目";
		
		/// <summary>
		/// This reads "upgrade settings".
		/// </summary>
		public static string CodeSupplyment_Setting = "升级设置";
		/// <summary>
		/// "{0}" takes the new publish directory, and it is shown inside Chinese quote marks.
		/// </summary>
		public static string CodeSupplyment_ResetPublishDir = "项目的发布路径将被重定向至“{0}”";
		
		/// <summary>
		/// This is the package dialog with generate path and Android settings. The keystore field
		/// labels end with a full-width colon.
		/// </summary>
		public static string Package = "打包";
		public static string Package_GeneratePath = "生成路径";
		public static string Package_Android_Setting = "Android设置";
		public static string Package_Keystore = "Keystore：";
		public static string Package_Keystore_Alias = "Keystore别名：";
		public static string Package_Keystore_Alias_Password = "Keystore别名密码：";
		public static string Package_Keystore_Password = "Keystore密码：";
		public static string Package_Package_Logo = "包标识符：";
		public static string Package_Android_Version = "Android版本：";
		/// <summary>
		/// These are the encryption settings, key and signature. The note after them says C++ code
		/// must change to use them, and it ends with an ASCII period.
		/// </summary>
		public static string Package_Encrypt = "加密";
		public static string Package_Encrypt_Key = "加密Key：";
		public static string Package_Encrypt_Sign = "加密签名：";
		public static string Package_Attention = "注意：如果你想启用加密选项，需要修改C++代码.";
		/// <summary>
		/// These are pick keystore and build options, then debug versus private keystore.
		/// </summary>
		public static string  Package_Keystore_Publish = "选择keystore";
		public static string Package_Build_Options = "构建选项";
		public static string Package_Debug_Keystore = "用调试keystore打包";
		public static string Package_Private_Keystore = "用私有的keystore打包";
		/// <summary>
		/// This reports that generating the keystore failed.
		/// </summary>
		public static string Package_Keystore_Failure = "Keystore生成失败";
		
		/// <summary>
		/// These are iOS certificate, target, publish and iOS settings.
		/// </summary>
		public static string Package_iOS_Certificate = "iOS证书";
		public static string Package_iOS_Tag = "目标";
		public static string Package_iOS_Publish = "发布设置";
		public static string Package_iOS_Setting = "iOS设置";
		
		/// <summary>
		/// These are the keystore creation fields. "Package_ValidDate" asks for years, and
		/// "Package_Keystore_Error8" states the range of that value.
		/// </summary>
		public static string Package_Keystore_Creat = "Keystore创建";
		public static string Package_Keystore_Location = "Keystore位置：";
		public static string Package_Affirm_Password = "确认密码：";
		public static string Package_AliasName = "别名：";
		public static string Package_AliasPassword  = "别名密码：";  
		public static string Package_ValidDate  = "有效期（年）：";
		/// <summary>
		/// These are the certificate issuer fields: name, unit, organization, city, and province,
		/// then the country code.
		/// </summary>
		public static string Package_FirstAndLastWord = "姓名：";
		public static string Package_Unit = "单位：";
		public static string Package_Organization = "组织：";
		public static string Package_City = "城市/区域：";
		public static string Package_Country  = "省/市/地区：";
		/// <summary>
		/// "（XX）" shows the two-letter form of the code as plain text. It is not a format
		/// placeholder.
		/// </summary>
		public static string Package_CountyCode = "国家/地区代码（XX）：";
		
		/// <summary>
		/// This is the view button.
		/// </summary>
		public static string Package_LookOver  = "查看";
		
		/// <summary>
		/// The keystore errors are numbered 0 to 12, each one sentence ending with an ASCII period.
		/// Error0 asks for the keystore password.
		/// </summary>
		public static string Package_Keystore_Error0 = "请输入keystore密码.";
		/// <summary>
		/// The minimum of 6 characters is stated in the text only. Any length check that enforces
		/// it lives elsewhere, and the two must agree.
		/// </summary>
		public static string Package_Keystore_Error1 =  "Keystore密码太短 - 必须最少6个字符.";
		/// <summary>
		/// These are password mismatch, then the alias and alias password prompts.
		/// </summary>
		public static string Package_Keystore_Error2  = "Keystore密码不匹配.";
		public static string Package_Keystore_Error3  = "请输入key别名.";
		public static string Package_Keystore_Error4  = "请输入key别名密码.";
		/// <summary>
		/// This uses the same 6-character minimum as the keystore password, stated in the text.
		/// </summary>
		public static string Package_Keystore_Error5  = "Key别名密码太短 - 必须最少6个字符.";
		/// <summary>
		/// This is alias password mismatch, then the prompt for validity years.
		/// </summary>
		public static string Package_Keystore_Error6  = "Key别名密码不匹配.";
		public static string Package_Keystore_Error7  = "请输入key证书的有效期.";
		/// <summary>
		/// The range 1 to 1000 years appears only as text. It must match whatever validates
		/// "Package_ValidDate".
		/// </summary>
		public static string Package_Keystore_Error8  = "Key证书的有效期必须在1到1000之间.";
		/// <summary>
		/// This says the issuer fields must not all be empty. The confirm prompts for both
		/// passwords and the file-exists error follow.
		/// </summary>
		public static string Package_Keystore_Error9  = "至少有一个证书的发行项不能为空.";
		public static string Package_Keystore_Error10 = "请确认keystore密码.";
		public static string Package_Keystore_Error11 = "请确认key别名密码.";
		public static string Package_Keystore_Error12 = "Keystore文件已经存在.";
		
		/// <summary>
		/// This is the wait message shown during packaging.
		/// </summary>
		public static string Package_NowPackaging = "现在正在打包，请稍候";
		
		/// <summary>
		/// These are the package settings for script projects: source map and advanced compile,
		/// with the description following.
		/// </summary>
		public static string Package_PackageSetting = "打包设置";
		public static string Package_EnableSourceMap = "启用Source Map";
		public static string Package_EnableAdvanced = "启用高级编译";
		/// <summary>
		/// This uses "\r\n", unlike the "\n" used elsewhere in the file. On a control that treats
		/// only "\n" as a break, the "\r" may show as a stray character or be ignored.
		/// </summary>
		public static string Package_AdvancedDesc = "使用闭包编译高级模式来编译JavaScript源文件\r\n具有更高的压缩率与更大的风险";


		/// <summary>
		/// This is run failed and select platform, then run targets for Windows, Mac, Android, iOS,
		/// browser and web simulator.
		/// </summary>
		public static string Run_FailedToRun = "运行项目失败";
		public static string Run_SelectPlatform = "选择运行平台";
		public static string Run_Windows = "在Windows平台运行";
		public static string Run_Mac = "在Mac平台运行";
		public static string Run_Android = "在Android设备运行";
		public static string Run_iOS = "在iOS设备运行";
		public static string Run_Web = "在浏览器运行";
		public static string Run_Simulator = "在Web模拟器运行";
		
		/// <summary>
		/// These are operation status texts (running, complete, canceled, failed, finished), then
		/// run status texts (canceled, succeeded, finished).
		/// </summary>
		public static string Run_NowRunning = "正在执行操作，请稍候...";
		public static string Run_OperationComplete = "操作执行完毕";
		public static string Run_OperationCanceled  = "操作被取消";
		public static string Run_OperationFailed  = "操作执行失败";
		public static string Run_OperationFinished  = "操作执行结束";
		public static string Run_RunIsCanceled = "项目运行已被取消";
		public static string Run_RunSuccessed  = "项目运行成功";
		public static string Run_RunFinished  = "项目运行结束";
		/// <summary>
		/// These are the console label, the fix tutorial link, and the browser debugging tutorial,
		/// which ends with a full-width colon.
		/// </summary>
		public static string Run_Console  = "控制台";
		public static string Run_LinkCourse = "连接修复教程";
		public static string Run_RunWebHelp   = "在浏览器调试教程：";
		
		/// <summary>
		/// "\n" splits the introduction from the feature list on the second line.
		/// </summary>
		public static string Run_SimulatorItrdct = "Solnoria Web Simulator是cocos对web开发者提供的快速HTML5游戏预览和代码调试增强工具。\n它可以进行场景预览、场景节点树查看，还能通过开发者工具进行代码的修改、保存、断点和调试。";
	    /// <summary>
	    /// These are don't show again, download the simulator, and run in the default browser.
	    /// </summary>
	    public static string Run_DontShowAgain = "不再提示";
	    public static string Run_DownloadSimulator = "下载Cocos Web Simulator";
        public static string Run_RunOnDefaultBrowser = "使用默认浏览器运行";
		/// <summary>
		/// The spaces on both sides are part of the text and pad it where it sits inline.
		/// </summary>
		public static string Run_DownloadInStore = " 到商店中下载 ";
		

		/// <summary>
		/// The "(_N)" style suffixes mark access keys for the colour picker fields. Within one
		/// dialog, N, A, B, G, R, V, S, H and P must stay distinct.
		/// </summary>
		public static string ColorPicker_ColorName = "颜色名称(_N)：";
		public static string ColorPicker_Alpha = "透明度(_A)：";	
		public static string ColorPicker_Blue = "蓝(_B)：";	
		public static string ColorPicker_Green = "绿(_G)：";	
		public static string ColorPicker_Red = "红(_R)：";	
		public static string ColorPicker_Value = "值(_V)：";	
		public static string ColorPicker_Saturation = "饱和度(_S)：";	
		public static string ColorPicker_Hue = "色调(_H)：";	
		public static string ColorPicker_Palette = "调色板(_P)：";	
		/// <summary>
		/// These are tooltips for the wheel, the previous colour, the current colour and the
		/// dropper.
		/// </summary>
		public static string ColorPicker_SelectInfo = "在外围环中选择您要的颜色。在内部三角形中选择该颜色的明暗度。";
		public static string ColorPicker_PreColor = "之前选择的颜色，用来与您正在选的颜色作比对。";
		public static string ColorPicker_CurColor = "您所选择的颜色。";
		public static string ColorPicker_Dropper = "单击滴管，然后点屏幕任何一处来选取该位置的颜色。";
		/// <summary>
		/// "orange" is an example colour name, quoted with Chinese quote marks, so it is not a
		/// format placeholder.
		/// </summary>
		public static string ColorPicker_EnterInfo = "您可以在此栏输入 HTML 风格的十六进制颜色值，或是像“orange”这样的颜色名称。";
		/// <summary>
		/// These are field tooltips for alpha, blue, green, red, brightness, depth and wheel
		/// position. The "(_X)" labels above name the same fields.
		/// </summary>
		public static string ColorPicker_ColorTransparency = "颜色的透明度。";
		public static string ColorPicker_BlueAmount = "颜色中的蓝色分量。";
		public static string ColorPicker_GreenAmount = "颜色中的绿色分量。";
		public static string ColorPicker_RedAmount = "颜色中的红色分量。";
		public static string ColorPicker_Brightness = "颜色的亮度。";
		/// <summary>
		/// "深度" appears in full-width quotes inside the text.
		/// </summary>
		public static string ColorPicker_Deepness = "颜色的“深度”。";
		public static string ColorPicker_ColorWheel = "在色相环中的位置。";
		/// <summary>
		/// The quoted action name must match "Property_SaveColorHere", or the help text points to a
		/// menu item that does not exist.
		/// </summary>
		public static string ColorPicker_PaletteInfo = "单击此调色板项可以将其变为当前颜色。要更改此项，请将颜色拖曳到此处，或者用鼠标右键单击之，然后选择“在此保存颜色”。";
		
		/// <summary>
		/// These are the custom canvas size title, portrait and landscape.
		/// </summary>
		public static string ScreeSize_Dialog_WindowTitle = "自定义画布尺寸";
		public static string Display_Vertical = "竖屏";
		public static string Display_Horizontal = "横屏";
		
		/// <summary>
		/// These are the titles for a new and a modified resolution.
		/// </summary>
		public static string ScreeSize_Dialog_NewTitle = "新建分辨率";
		public static string ScreeSize_Dialog_ModifyTitle = "修改分辨率";
		
				
		/// <summary>
		/// These are preference labels: mouse, environment, disable wheel zoom, and enable
		/// deprecated controls.
		/// </summary>
		public static string Preference_Mouse = "鼠标";
		public static string Preference_Environment = "环境设置";
		public static string Preference_DisableWheel = "禁用鼠标滚轮缩放";
		public static string Preference_DeprecatedWidgets = "启用过时控件";
		
		/// <summary>
		/// This simplifies the initial resources of controls.
		/// </summary>
		public static string Preference_SimplifyResource =  "简化控件初始资源";
		
		/// <summary>
		/// This is multisample. The tooltip after it says the setting takes effect only after a
		/// restart.
		/// </summary>
		public static string Preference_MultiSample =  "多重采样";
		public static string Preference_RestartSolnoriaTooltip =  "多重采样的设置在重启Cocos Studio后才能生效";


		/// <summary>
		/// These are display and options.
		/// </summary>
		public static string Preference_Display = "显示";
		public static string Preference_Option  = "选项";
		
		/// <summary>
		/// These are platform and Android paths.
		/// </summary>
		public static string Preference_Platform = "平台";
		public static string Preference_AndroidPath = "Android相关路径";
		
		public static string Preference_Prompt =  "注: SDK，NDK，JDK和Cocos Framework可到商店获取";

		/// <summary>
		/// "{0}" takes the tool name, for example SDK, NDK or JDK as listed in "Preference_Prompt".
		/// </summary>
		public static string Preference_SelectPath = "选择{0}路径";
		/// <summary>
		/// These are the download directory label, its prompt, and its error.
		/// </summary>
		public static string Preference_SaveDir = "下载目录";
		public static string Preference_SelectSaveDir = "请选择下载保存目录";
		public static string Preference_SaveDirIllegal = "非法的下载保存目录，请重新进行设置";

		/// <summary>
		/// These are the program section and start at login.
		/// </summary>
		public static string Preference_Procedure = "程序";
		public static string Preference_SinceStartup = "开机自动启动cocos";
		
		/// <summary>
		/// These are eight guide colours numbered 1 to 8. The number in the name is only the order,
		/// and the text is a colour name.
		/// </summary>
		public static string Preference_GuidesColor1  = "青色"; 
		public static string Preference_GuidesColor2  = "浅蓝色";
		public static string Preference_GuidesColor3  = "浅红色";
		public static string Preference_GuidesColor4  = "绿色";
		public static string Preference_GuidesColor5  = "中度蓝色";
		public static string Preference_GuidesColor6  = "黄色";
		public static string Preference_GuidesColor7  = "洋红";
		public static string Preference_GuidesColor8  = "浅灰色";
	
		/// <summary>
		/// This is the new guide dialog: title, orientation, horizontal, vertical and position.
		/// </summary>
		public static string NewGuidesTitle = "新建参考线";
		public static string Group_Direction = "取向";
	    public static string Radio_HorizontalGuides = "水平";
	    public static string Radio_VerticalGuides = "垂直";
	    public static string TextBlock_Position = "位置";
		
	    /// <summary>
	    /// These choose where output info goes: the command window or the output panel.
	    /// </summary>
	    public static string Preference_OutputInfo = "输出信息";
	    public static string Preference_ShowInCmd = "在命令行窗口显示";
	    public static string Preference_ShowInOutputPad = "在输出面板显示";
	    /// <summary>
	    /// These are one-click setup and the framework-not-installed notice.
	    /// </summary>
	    public static string Preference_Configure = "一键配置";
	    public static string Preference_FwNotInstalled = "未安装Cocos Framework";
		
		/// <summary>
		/// This ends with a full-width colon, and the list of versions comes after it.
		/// </summary>
		public static string Preference_FrameworkList = "检测到已经安装了下列版本的Cocos Framework：";

		/// <summary>
		/// These are the project settings data formats: binary csb, JSON and Lua.
		/// </summary>
		public static string ProjSetting = "项目设置";
	    public static string ProjSetting_DataFormat = "数据格式";
	    public static string ProjSetting_csbFile = "csb文件(二进制)";
	    public static string ProjSetting_jsonFile = "JSON文件";
	    public static string ProjSetting_luaFile = "Lua文件";
	    /// <summary>
	    /// "\n" splits the description from the line about which engines it suits. The JSON and Lua
	    /// entries after it follow the same pattern.
	    /// </summary>
	    public static string ProjSetting_csbInfo = "使用FlatBuffers输出二进制，解析效率高，体积小，安全性能好\n适用于Cocos2d-x C++和LuaBinding";
	    public static string ProjSetting_jsonInfo = "轻量级的数据交换格式，可读性强，JavaScript原生支持\n适用于Cocos2d-JS";
	    /// <summary>
	    /// This is one line with no "\n", unlike the csb and JSON descriptions above it.
	    /// </summary>
	    public static string ProjSetting_luaInfo = "可读性强，可扩展性强。适用于Cocos2d-x LuaBinding";
	    /// <summary>
	    /// This describes the custom format.
	    /// </summary>
	    public static string ProjSetting_customInfo = "根据用户需求自行配置数据格式";
	    /// <summary>
	    /// This warns that the chosen format does not fit the engine version.
	    /// </summary>
	    public static string ProjSetting_VersionNotFit = "选择的数据格式不适用于项目的引擎版本，请谨慎选择";
	    /// <summary>
	    /// These are publish path and content with three choices. Each choice has a tooltip listing
	    /// what is published, naming the .csd and .csi project files.
	    /// </summary>
	    public static string ProjSetting_PublishDir = "发布路径";
	    public static string ProjSetting_PublishContent = "发布内容";
	    public static string ProjSetting_PublishAll = "全部发布";
	    public static string ProjSetting_ResAndProjFile = "发布资源与项目文件";
	    public static string ProjSetting_ProjFileOnly = "仅发布项目文件";
	    public static string ProjSetting_PublishAll_ToolTip = "将资源面板所包含的全部资源以及项目文件(.csd, .csi)进行发布。";
	    public static string ProjSetting_ResAndProjFile_ToolTip = "将资源面板所包含的并且用到的资源以及全部的项目文件(.csd, .csi)进行发布。";
	    public static string ProjSetting_ProjFileOnly_ToolTip = "将全部的项目文件(.csd, .csi)进行发布。";
	    /// <summary>
	    /// These are simulator, show command window, default scale and start.
	    /// </summary>
	    public static string ProjSetting_Simulator = "模拟器";
	    public static string ProjSetting_ShowCmdWnd = "显示命令行窗口";
	    public static string ProjSetting_DefaultScale = "默认缩放";
	    public static string ProjSetting_Start = "启动";
	    /// <summary>
	    /// These are more info and package path.
	    /// </summary>
	    public static string ProjSetting_MoreInfo = "更多信息";
	    public static string ProjSetting_PackageDir = "打包路径";
	    /// <summary>
	    /// This says the keystore name must equal the project name.
	    /// </summary>
	    public static string KeystoreError = "keystore名称必须与当前项目名称相同，请重试";
		/// <summary>
		/// This warns that changing the framework version may cause API mismatch.
		/// </summary>
		public static string  ProjSetting_ChangeVersionWarring  = "更换Framework版本将可能会引起API不适配的问题";
		public static string ProjSetting_NewKeystore = "新建keystore";
		/// <summary>
		/// These are control naming and enable standard names. The note says the setting applies
		/// only to later renames.
		/// </summary>
		public static string ProjSetting_ControlName = "控件命名";
		public static string ProjSetting_EnableUniformName = "启用规范化命名";
		public static string ProjSetting_NameingDesc = "规范化命名仅对以后的命名修改有效，并不会修改之前的控件命名";
		
		/// <summary>
		/// These are update texts: install, cannot update, no connection, failed to get info, skip
		/// and download.
		/// </summary>
		public static string AutoUpdate_Install = "安装";
		public static string AutoUpdate_CanNotUpdate = "当前版本无法自动更新";
		public static string AutoUpdate_NoNetWork  = "连接自动更新服务器失败";
		public static string AutoUpdate_FailedToGetInfo = "获取更新信息失败";
		public static string AutoUpdate_Skip = "跳过本次更新";
		public static string AutoUpdate_Download = "下载";
		public static string AutoUpdate_Title = "Solnoria Studio更新";
		/// <summary>
		/// "{0}" takes the new version string, and the padding spaces on both sides are kept.
		/// </summary>
		public static string AutoUpdate_NewVerFound = " LorreRix 已推出新版本： {0} ";

		/// <summary>
		/// "[安装]" quotes the text of "AutoUpdate_Install", so both should change together.
		/// </summary>
		public static string AutoUpdate_DownloadFinished =  "下载完成。请点击[安装]进行更新！";
		
		/// <summary>
		/// This reads "check for updates".
		/// </summary>
		public static string Menu_Help_CheckUpdate = "检查更新";
		
	    /// <summary>
	    /// These are download in progress and download failed.
	    /// </summary>
	    public static string AutoUpdate_NowDownloading = "正在下载，请稍候...";
		public static string AutoUpdate_Failed = "下载失败，请尝试重新下载";
		/// <summary>
		/// This needs two arguments in order: "{0}" is the runtime name and "{1}" is its new
		/// version. Passing only one throws a FormatException when formatted.
		/// </summary>
		public static string AutoUpdate_NewRuntime = "使用的{0}运行环境已有新版本：{1}";
		/// <summary>
		/// These say the runtime is already the latest, and that getting the runtime version
		/// failed.
		/// </summary>
		public static string AutoUpdate_RuntimeUpToDate = "当前运行环境已经是最新版本，不需要更新";
		public static string AutoUpdate_GetRuntimeVerFailed = "获取当前运行环境版本号失败";
		/// <summary>
		/// "{0}" takes the version without a leading "V", because the literal supplies it.
		/// </summary>
		public static string AutoUpdate_CurrentVersion = "当前版本：V{0}";
		/// <summary>
		/// This says the version is too low to update, so the full installer must be downloaded.
		/// </summary>
		public static string AutoUpdate_VersionTooLow = "当前版本过低，无法更新。点击下载完整安装包";
		
	    /// <summary>
	    /// These are the reminder title and its type with two choices, always and later.
	    /// </summary>
	    public static string AutoUpdate_Remind = "更新提醒";
		public static string AutoUpdate_RemindType = "自动更新提醒方式";
		public static string AutoUpdate_AlwaysRemind = "总是提醒";
		public static string AutoUpdate_RemindLater = "稍后提醒";
		
		/// <summary>
		/// These are move errors: target empty, project cannot move, plist cannot move, source
		/// equals target, target is a plist folder, same level, into its own child, and same name
		/// exists.
		/// </summary>
		public static string FileMove_TargetIsNull = "目标文件夹为空";
		public static string FileMove_Solution = "项目不能移动";
		public static string FileMove_Plist = "plist文件不能移动";
		public static string FileMove_SourceAndTagetSame  = "移动的源文件与目标相同";
		public static string FileMove_TagerIsPlist = "不能移动到plist文件夹内";
		public static string FileMove_SameLeve  = "同级目录不能移动";
		public static string FileMove_MoveInChild   = "不能移动到自己的子目录";
		public static string FileMove_Exists = "此位置已包含同名文件";
		
		/// <summary>
		/// This overwrites the existing folder. The parenthesized warning is part of the text.
		/// </summary>
		public static string RadioButton_CoverFolder_Content = "覆盖现有文件夹（警告：覆盖可能导致导出资源冗余！）";
		/// <summary>
		/// "{0}" takes the name of the existing export folder.
		/// </summary>
		public static string TextBlock_Prompt_Text =  "导出目录下已经存在该文件夹：{0}";
		/// <summary>
		/// "{0}" takes the proposed replacement folder name.
		/// </summary>
		public static string RadioButton_ChangeFolder_Content = "修改导出文件夹名称（修改为{0}）";
		
		/// <summary>
		/// "{0}" takes the selection count. For example, 5 becomes "当前选中 5 个对象".
		/// </summary>
		public static string StatusBar_SelectedCount = "当前选中 {0} 个对象";
		
		/// <summary>
		/// The range 33 to 126 is the printable ASCII range without the space character.
		/// </summary>
		public static string txt_Password = "只能输入ASCII码为(33-126) 的单个字符!";
		
		/// <summary>
		/// "{0}" takes the name of the conflicting file.
		/// </summary>
		public static string CoverEachIsExistFile = "导出目录下已存在 {0}，是否进行替换?";
		/// <summary>
		/// "{0}" takes the number of remaining conflicts the choice will apply to.
		/// </summary>
		public static string CoverEachIsConflictFile = "为之后的{0}个冲突执行此操作.";
		/// <summary>
		/// This is a plain message for the page view child rule, without placeholders.
		/// </summary>
		public static string OutputMessage = "翻动页面只能添加层容器作为子控件";
		
		#endregion
		
		#region UI_MessageBox
		/// <summary>
		/// These are message texts: network error, create object failed, JSON model init failed,
		/// open project failed, project already open, load file failed, and simulator start failed.
		/// </summary>
		public static string NetworkAnomalies = "网络连接异常";
		public static string CreateObjectError = "创建对象失败";
		public static string InitJsonFail = "初始化Json模型失败";
		public static string OpenProjectFail = "打开项目失败";
		public static string Output_SameProjAlreadyOpened = "已经打开相同项目";
		public static string FailedToLoadFile = "加载文件失败";
		public static string StartLauchFail = "启动模拟器失败";
		
		/// <summary>
		/// The disallowed types are separated by the ideographic comma "、", with a space after
		/// "添加".
		/// </summary>
		public static string ListViewOutputMessage = "列表控件不能添加 精灵、粒子、地图、声音、节点对象";
		/// <summary>
		/// These are success and failure lines for output: save packed image, save as, export
		/// project, and open directory.
		/// </summary>
		public static string Output_SavePListSucceed = "保存合图信息成功";
		public static string Output_SaveAsSucceed = "另存成功";
		public static string Output_ExportPrjSucceed = "导出项目成功";
		public static string Output_FailedToOpenDir = "打开所在路径失败";
		
		/// <summary>
		/// This reports that saving a file failed.
		/// </summary>
		public static string Output_FailedToSaveFile = "保存文件失败";
		/// <summary>
		/// "{0}" takes the imported item's name. "Output_ImportFailed" puts its placeholder at the
		/// start instead.
		/// </summary>
		public static string Output_ImportSuccessed = "导入: {0} 成功";
		public static string Output_ImportFailed = "{0} 导入失败";
		/// <summary>
		/// "{0}" takes the name of the item whose target folder lies inside its own source.
		/// </summary>
		public static string Output_TagIsSourceChild = "导入{0}失败:目标文件夹是原文件夹的子文件夹";
	    /// <summary>
	    /// This reads "saved successfully".
	    /// </summary>
	    public static string Output_Saved = "保存成功";

		/// <summary>
		/// "\"{0}\"" shows the project name between escaped ASCII double quotes.
		/// </summary>
		public static string Output_ProjectRefLoop = "未能添加项目\"{0}\"。将此项目作为引用添加将导致循环依赖项。";
		/// <summary>
		/// This is the paste failure for a circular dependency. It has no placeholder, unlike
		/// "Output_ProjectRefLoop".
		/// </summary>
		public static string Output_PasteFailure = "粘贴失败，此粘贴操作将导致循环依赖项。";
		/// <summary>
		/// This says the scale cannot be 0, with the digit written in the text.
		/// </summary>
		public static string Output_ScaleCannotBeZero = "缩放值不能为0";
		/// <summary>
		/// These are update failures: installing, and copying to the temp folder.
		/// </summary>
		public static string Output_FailedToInstallUpdate = "安装自动更新失败";
		public static string Output_FailedToCopyToTemp = "将更新程序复制到缓存文件夹失败";
		/// <summary>
		/// "{0}" takes the path of the update executable that was not found.
		/// </summary>
		public static string Output_CantFindUpdateExe = "更新出错，找不到更新执行程序：{0}";
		/// <summary>
		/// These are download failed, package succeeded, failed and canceled, and get project
		/// failed.
		/// </summary>
		public static string Output_FailedToDownload = "下载失败";
		public static string Output_ProjectPackaged = "项目打包成功";
		public static string Output_FailedToPackage = "项目打包失败";
		public static string Output_PackageCanceled = "项目打包已被取消";
		public static string Output_FailedToGetSln = "获取项目失败";
		/// <summary>
		/// This needs two arguments: "{0}" is the image that is too large and "{1}" is the target
		/// packed image.
		/// </summary>
		public static string Output_TextureWontPublishWithPlist = "警告：参与csi合图的{0}大于合图后的图片大小，图片无法导出到合图{1}中，项目运行可能产生异常。";
		/// <summary>
		/// These are the network and server info failures.
		/// </summary>
		public static string Output_NoNetwork = "网络连接失败，请检查本地网络配置";
		public static string Output_GetServerInfoFail = "从服务器获取信息失败";
		
		/// <summary>
		/// These are directory checks: no write access, invalid, not enough space, too long, bad
		/// characters, and not found.
		/// </summary>
		public static string Output_NoWriteAccess = "所选目录没有写入文件的权限，请重新选择";
		public static string Output_InvalidDir = "所选目录是非法目录，请重新选择";
		public static string Output_SpaceNotEnough = "磁盘剩余空间不足";
		public static string Output_DirTooLong = "所选目录长度过长，请重新选择";
		public static string Output_DirInvalidChar = "所选目录中不能包含空格、中文或其它特殊字符";
		public static string Output_DirNotExist = "所选目录不存在，请重新选择";
		/// <summary>
		/// This and the next entry describe the two modes behind "Menu_Edit_DragChangeSize" and
		/// "Menu_Edit_DragChangeScale". The word in quotes names the property each mode changes.
		/// </summary>
		public static string Output_DragChangeSize = "拖动选中框控制点修改控件的大小时，将改变其“尺寸”";
		public static string Output_DragChangeScale = "拖动选中框控制点修改控件的大小时，将改变其“缩放”";
	
		/// <summary>
		/// These are message box titles: notification, warning, error and friendly reminder.
		/// </summary>
		public static string MessageBox_Notification = "提示";
		public static string MessageBox_Warning = "警告";
		public static string MessageBox_Error = "错误";
		public static string MessageBox_WarmNotification = "温馨提示";
		
		/// <summary>
		/// The numbers in these "MessageBox_Content" names are identifiers only. Gaps in the
		/// sequence mean nothing for lookup.
		/// </summary>
		public static string MessageBox_Content41 = "请指定项目名称";
		/// <summary>
		/// These are project exists at path, file exists (overwrite?), save before exit, export
		/// success, and plist parse failed.
		/// </summary>
		public static string MessageBox_Content42 = "指定的路径下已经存在同名的项目,请改变名称或选择其他路径。";
		public static string MessageBox_Content44 = "该路径下已存在该文件，是否覆盖？";
		public static string MessageBox_Content57 = "退出前是否保存现有项目?";
		public static string MessageBox_Content59 = "导出成功";
		public static string MessageBox_Content64 = "解析Plist合图文件失败。";
		
		/// <summary>
		/// This has the same text as "MessageBox_Content110". Changing one does not change the
		/// other.
		/// </summary>
		public static string MessageBox_Content67 = "名称不能为空,请重新设置。";
		/// <summary>
		/// These are file exists on disk, project made by a newer editor, and the open file title.
		/// </summary>
		public static string MessageBox_Content70 = "在磁盘上已经存在同名的文件。";
		public static string MessageBox_Content71 = "当前项目由更新版本的编辑器生成无法打开,请使用最新编辑器打开编辑。";
		public static string MessageBox_Content96 = "打开文件";
		/// <summary>
		/// The text starts with "不存在", so the caller must put the missing path or name in front of
		/// it.
		/// </summary>
		public static string MessageBox_Content100 = "不存在，打开工程失败。";
		/// <summary>
		/// This says the editor is already up to date.
		/// </summary>
		public static string MessageBox_Content106 = "当前版本已经是最新版本，不需要更新";
		
		public static string MessageBox_Content110 = "名称不能为空,请重新设置。";
		/// <summary>
		/// These are invalid path and image load failed.
		/// </summary>
		public static string MessageBox_Content144 = "该路径不是合法路径,请重新输入。";
		public static string MessageBox_Content170 = "从文件加载图像失败";
		/// <summary>
		/// "{0}" takes the folder name that already exists in the current directory.
		/// </summary>
		public static string MessageBox_Content172 = "当前目录已存在{0}文件夹,请重新选择";
		/// <summary>
		/// This says the file is missing and asks to refresh resources.
		/// </summary>
		public static string MessageBox_Content173 = "文件不存在，请刷新资源";
		
		/// <summary>
		/// These ask whether to close the current project, then ask for the package name.
		/// </summary>
		public static string MessageBox172_AskCloseCurSln = "是否关闭当前项目";
		public static string MessageBox174_SetPackage = "请指定包名称";
		
		/// <summary>
		/// These are IDE messages: not found, failed to open, and not installed with a download
		/// question. The same pattern repeats for the other two IDEs below.
		/// </summary>
		public static string MessageBox179_CantFindCodeIDE = "未找到Cocos Code IDE";
		public static string MessageBox180_FailedToOpenCodeIDE = "打开Cocos Code IDE失败";
		public static string MessageBox181_CodeIDENotInstalled = "您还没有安装Cocos Code IDE，是否前往下载？";
		public static string MessageBox182_FailedToOpenWeb = "打开网页失败";
		public static string MessageBox183_XcodeNotInstalled = "您还没有安装Xcode，是否前往下载？";
		/// <summary>
		/// This reports an error getting the project path.
		/// </summary>
		public static string MessageBox184_GetPrjPathError = "获取项目路径出错";
		
		public static string MessageBox185_OpenWithXcodeError = "使用Xcode打开项目时出错";
		public static string MessageBox186_VSNotInstalled = "您还没有安装Visual Studio，是否前往下载？";
		public static string MessageBox187_OpenWithVSError = "使用Visual Studio打开项目时出错";
		
		/// <summary>
		/// "{0}" takes the file name. The spaces around it are part of the text.
		/// </summary>
		public static string MessageBox188_AskSaveCurFile = "要在关闭之前保存对文件 {0} 的更改吗？";
		/// <summary>
		/// This is the plural form of the save prompt, followed by a file list.
		/// </summary>
		public static string MessageBox189_AskSaveFiles = "要在关闭之前保存对下列文件的更改吗？";
		
		/// <summary>
		/// This says the file is a packed image file.
		/// </summary>
		public static string MessageBox190_FileError = "该文件为合图文件，请重新选择";
		
		/// <summary>
		/// This says the resource file is missing.
		/// </summary>
		public static string MessageBox191_FileMiss = "该资源文件丢失";
		/// <summary>
		/// "\n" puts the list of open files, passed as "{0}", on the line after the instruction.
		/// </summary>
		public static string MessageBox192_NowEditing =  "下列项目文件正在编辑,请将其关闭后再进行删除：\n{0}";
		
		/// <summary>
		/// The folder variant appears in full-width parentheses.
		/// </summary>
		public static string MessageBox193_SameNameExist = "已经包含同名文件（文件夹）";
		
		/// <summary>
		/// "{0}" takes the existing file name.
		/// </summary>
		public static string MessageBox194_AskReplace = "文件{0}已经存在，是否进行覆盖？";
		
		/// <summary>
		/// This needs two arguments: "{0}" is the imported file and "{1}" is the missing image it
		/// pairs with.
		/// </summary>
		public static string MessageBox195_NoMatchPng = "导入{0}失败：没有找到对应的图片资源{1}";
		
		/// <summary>
		/// These are two post-publish questions, each starting with "发布完成。" (publish done).
		/// </summary>
		public static string MessageBox196_AskOpenWithVS = "发布完成。是否使用Visual Studio打开项目？";
		public static string MessageBox197_AskOpenCodeIDE = "发布完成。是否打开Cocos Code IDE？";
		
		/// <summary>
		/// The text starts with "已被", so the caller must supply the file name before it.
		/// </summary>
		public static string MessageBox198_PlistAlreadyExist = "已被其他合图文件使用，是否继续添加？";
		/// <summary>
		/// "{0}" takes the item that failed to import, with spaces around it. Passing "a.png" gives
		/// "导入 a.png 失败，" followed by the reason.
		/// </summary>
		public static string MessageBox199_PathContainsChinese = "导入 {0} 失败，路径包含中文或其它非法字符";
		/// <summary>
		/// The listed forbidden characters differ from "NewFile_WrongName" by the added "!". Each
		/// message must match its own validator.
		/// </summary>
		public static string MessageBox201_CanOnlyUseEnNum = "只可使用英文、数字和部分符号，但不得使用字符（/ \\ : * ? \" < > | !）";

		/// <summary>
		/// "{0}" takes the item that cannot be renamed, and the spaces around it are part of the
		/// text.
		/// </summary>
		public static string MessageBox200_CannotRename = "不能对 {0} 进行重命名";
		
		/// <summary>
		/// "{0}" takes the deletion target, "MessageBox264_RecycleBin" or "MessageBox265_Trash",
		/// depending on the platform.
		/// </summary>
		public static string MessageBox202_ConfirmDelete = "将文件删除到{0}，还是只从工程中移除？（如已经被使用，则删除后对应的文件会被重置为默认值）";
		/// <summary>
		/// This warns that deleting a used resource makes the files using it report errors.
		/// </summary>
		public static string MessageBox203_DeleteUsedResource = "该资源已经被使用，删除后相应文件会报错，是否确认删除？";
		
		/// <summary>
		/// This says no other special characters are allowed.
		/// </summary>
		public static string MessageBox205_NotIncludeSpecialChar = "不能包含其它特殊字符";
		
		/// <summary>
		/// "{0}" takes the kind of file that cannot nest a scene.
		/// </summary>
		public static string MessageBox206_NestedSenceError = "{0}无法嵌套场景文件";
		/// <summary>
		/// These say a 3D scene cannot nest files, a skeleton animation cannot nest others, and a
		/// file cannot nest itself.
		/// </summary>
		public static string MessageBox206_NestedSence3DError = "3D场景无法进行文件嵌套";
		public static string MessageBox206_NestedSkeletonError = "骨骼动画无法嵌套其他文件";
		public static string MessageBox207_NestedSelfError = "您无法让一个文件嵌套自己";
		
		/// <summary>
		/// This says the current version does not support it.
		/// </summary>
		public static string MessageBox208_NotSupported = "当前版本不支持";
		/// <summary>
		/// The allowed set is letters, digits, underscore, hyphen, dot and ASCII comma.
		/// "MessageBox210_CantEndWithPeriod" adds the rule that the name cannot end with a dot.
		/// </summary>
		public static string MessageBox209_PrjNameLimit = "项目名称仅可输入：英文、数字、下划线（_）、横线（-）、点（.）、英文逗号（,）";
		/// <summary>
		/// The dot is quoted with full-width quote marks.
		/// </summary>
		public static string MessageBox210_CantEndWithPeriod = "项目名称不能以“.”结束";
		
		/// <summary>
		/// This is the same text as "Launcher_ContainChs", and the two fields are separate.
		/// </summary>
		public static string MessageBox212_NotChinese = "选择的项目路径中包含中文字符，无法打开，请重新选择";
		/// <summary>
		/// This says the older project import is complete.
		/// </summary>
		public static string MessageBox214_ProjectVer1Imported = "1.x版本项目导入完成";
		/// <summary>
		/// The reserved names listed are the Windows device names. The ranges com0-com9 and
		/// lpt0-lpt9 are written as text only.
		/// </summary>
		public static string MessageBox215_WindowsNameLimit = "不能使用Windows系统保留字（aux、prn、con、nul、com0-com9、lpt0-lpt9）进行命名";
		/// <summary>
		/// This uses the same character set as project names, plus a limit of 50 characters.
		/// </summary>
		public static string MessageBox216_FileNameLimit = "文件名称仅可输入：英文、数字、下划线（_）、横线（-）、点（.）、英文逗号（,）且长度不能超过50";
		
		/// <summary>
		/// "{0}" takes the missing project file. The text has one placeholder, so any further
		/// arguments are ignored.
		/// </summary>
		public static string MessageBox217_CodeProjectNotFound = "未找到对应的项目文件：{0}";
		/// <summary>
		/// "{0}" takes the conflicting name, and the message is followed by a choice of actions.
		/// </summary>
		public static string MessageBox218_FileAlreadyExists = "此位置已经包含 {0} 的同名文件，请选择想要进行的操作：";
		
		/// <summary>
		/// These package name rules are checked one by one. Each message names a single rule: no
		/// trailing dot, letters, digits and dots only, at least two segments, and a first
		/// character that is a letter.
		/// </summary>
		public static string MessageBox219_Solnoria2dNameDetection1 = "包名称不能以 “.” 结束，请重新输入";
		/// <summary>
		/// This allows letters, digits and dots only. The next message asks for two segments, which
		/// a name like "com.example" has.
		/// </summary>
		public static string MessageBox220_PkgNameRestriction = "包名称只允许使用英文字母、数字以及点（.），请重新输入";
		public static string MessageBox221_Solnoria2dNameDetection3 = "包名需要有两层，请重新输入";
		/// <summary>
		/// This says the first character must be a letter.
		/// </summary>
		public static string MessageBox222_Solnoria2dNameDetection4 = "包名的首字母只允许使用英文字母，请重新输入";
		/// <summary>
		/// This reads "file not found".
		/// </summary>
		public static string MessageBox223_FileNotFound = "文件不存在";
		/// <summary>
		/// The text ends with a colon, so the caller adds the exception detail after it.
		/// </summary>
		public static string MessageBox224_ParseXMLException = "解析xml文件发生异常:";
		
		/// <summary>
		/// These are export path empty or invalid, and launcher start failed.
		/// </summary>
		public static string MessageBox225_InvalidExportPath = "导出路径为空或者是非法路径,请重新设置路径";
		public static string MessageBox226_LauncherStartFailed = "启动Launcher失败";
		
		/// <summary>
		/// These are project creation failed, framework not found, and framework info failed.
		/// </summary>
		public static string MessageBox227_FailedToCreateSolution = "项目创建失败，请重试";
		public static string MessageBox228_FrameworkNotFound = "检测到当前系统未安装Cocos Framework，请在商店中获取Cocos Framework并安装。";
		public static string MessageBox229_FailedToGetFramework = "获取Cocos Framework引擎信息失败";
		
		/// <summary>
		/// The number 227 is reused from "MessageBox227_FailedToCreateSolution". The field names
		/// still differ, so both compile.
		/// </summary>
		public static string MessageBox227_NoSolutionSubdirectory = "不能将当前项目的子目录设置为另存目录，请重新选择";
		/// <summary>
		/// This says the path entered is not a valid publish path.
		/// </summary>
		public static string MessageBox228_IllegalPublishPath = "输入的路径不是有效的发布路径，请重新设置";
		/// <summary>
		/// "{0}" takes the publish path, which is shown between escaped ASCII quotes with spaces
		/// inside them.
		/// </summary>
		public static string MessageBox229_CanNotPublish = "无法将项目发布到\" {0} \"，是否重新设置发布路径";
		
		/// <summary>
		/// This says an empty packed image cannot be exported.
		/// </summary>
		public static string MessageBox230_ProjectEmptyNoExport = "合图为空，不可导出";
		/// <summary>
		/// "{0}" takes the duplicate name, shown in Chinese quotes.
		/// </summary>
		public static string MessageBox231_NameExistsWarrning = "列表中已包含名称“{0}”，请重新设置";
		
		/// <summary>
		/// These are project path without Chinese, control name exists, and the control name format
		/// rule.
		/// </summary>
		public static string MessageBox232_SlnDirLimit = "项目路径中不能包含中文或其它特殊字符";
		public static string MessageBox233_ObjectNameExists = "已经存在相同名称的控件，请重新设置";
		/// <summary>
		/// Control names allow letters, digits and underscore and must start with a letter.
		/// "my_btn1" fits, while "1btn" breaks the first-letter rule.
		/// </summary>
		public static string MessageBox234_ObjectNameFormatError = "控件名称仅可输入：英文、数字、下划线（_），且首字母只允许使用英文字母";
		/// <summary>
		/// Every package segment must be non-empty and start with a letter. "com..app" has an empty
		/// middle segment, and "com.1app" has a segment starting with a digit.
		/// </summary>
		public static string MessageBox235_pkgSegmentsNotNull = "包名中每一段的内容均不可以为空，请重新输入";
		public static string MessageBox236_pkgSegmentsStart = "包名中每一段的首字母只允许使用英文字母，请重新输入";
		
		/// <summary>
		/// These are prompts for each packaging field: keystore, password, alias, alias password,
		/// encryption key, signature and target.
		/// </summary>
		public static string MessageBox237_enterKeystore = "请输入keystore";
		public static string MessageBox238_enterKeystoreKey = "请输入keystore密码";
		public static string MessageBox239_enterAlias = "请输入keystore别名";
		public static string MessageBox240_enterAliasKey = "请输入keystore别名密码";
		public static string MessageBox241_enterEncryptKey = "请输入加密Key";
		public static string MessageBox242_enterEncryptSign = "请输入加密签名";
		public static string MessageBox243_enterTarget = "请输入目标";
		
		/// <summary>
		/// This asks whether to apply the setting to child nodes.
		/// </summary>
		public static string MessageBox244_ApplyChildren = "是否将该设置应用到子节点";
		/// <summary>
		/// These are the errors for mixing 2D and 3D objects in scenes.
		/// </summary>
		public static string MessageBox245_2DObjectIn3DScene = "3D场景暂不支持放入2D对象";
		public static string MessageBox246_3DObjectIn2DScene = "2D场景暂不支持放入3D对象";
		/// <summary>
		/// This is the Lua naming warning for projects that were never normalized.
		/// </summary>
		public static string MessageBox247_LuaNameStandard = "当前项目未进行过命名规范化处理，使用Lua发布后的项目可能会因命名而出现错误";
		public static string MessageBox248_FeedBack = "Cocos因遇到未知错误而关闭，我们对此引起的不便表示抱歉。我们希望您能协助我们改善cocos的质量。请提供您的联系方式，方便我们与您联系。";
		/// <summary>
		/// This asks for a valid email address.
		/// </summary>
		public static string MessageBox249_Email = "请输入有效的Email地址";
		/// <summary>
		/// This says at least one resolution must be selected.
		/// </summary>
		public static string MessageBox250_atLeastOneResolution = "请至少选中一项分辨率";
		/// <summary>
		/// This needs two arguments: "{0}" is the minimum and "{1}" is the maximum resolution size,
		/// both integers.
		/// </summary>
		public static string MessageBox251_resolutionSizeLimit = "分辨率尺寸必须为{0}至{1}之间的整数";
		/// <summary>
		/// This says at least one package type must be chosen.
		/// </summary>
		public static string MessageBox252_atLeastOnePlatform = "请至少选择一种打包类型";
		/// <summary>
		/// This and "MessageBox253_FileNameLengthLimit" share the number 253, and the names still
		/// differ.
		/// </summary>
		public static string MessageBox253_wetherSetApkPath = "缺少对Android相关路径的配置，是否前往设置页面进行设置？";
		public static string MessageBox253_FileNameLengthLimit = "文件名太长无法复制";
		/// <summary>
		/// This says no Android device was detected.
		/// </summary>
		public static string MessageBox254_DeviceNotDetected = "未检测到Andorid设备。请连接设备后重试";
		/// <summary>
		/// These are framework unusable, package name invalid, package path invalid, and select a
		/// framework.
		/// </summary>
		public static string MessageBox255_disabledFramework = "当前设置的Framework版本不可用。是否前往设置页面进行设置？";
		public static string MessageBox256_illegalPkgName = "包名不合符要求，是否前往设置页面进行设置？";
		public static string MessageBox257_illegalPkgPath = "输入的目录不是有效的打包目录，请重新设置";
		public static string MessageBox258_pleaseSelectFw = "请选择要使用的Framework版本";
		
		/// <summary>
		/// This says another program is using the file.
		/// </summary>
		public static string MessageBox259_ProcessCannotAccess = "另一程序正在使用此文件,进程无法访问";
		
		/// <summary>
		/// "{0}" takes the rejected name. This reuses the number 259 from
		/// "MessageBox259_ProcessCannotAccess".
		/// </summary>
		public static string MessageBox259_InvalidLuaVariableName = "{0} 不是有效的 Lua 变量名";
		/// <summary>
		/// "{0}" takes the type name that was not found, and "MessageBox261_TypeNotFoundHint"
		/// suggests checking plugins.
		/// </summary>
		public static string MessageBox260_TypeNotFound = "类型找不到：{0}";

		public static string MessageBox261_TypeNotFoundHint = "请检查包含该类型的插件是否缺失或者版本号不匹配";
		/// <summary>
		/// This needs three arguments in order: "{0}" is the field name, "{1}" is the lower bound
		/// and "{2}" is the upper bound.
		/// </summary>
		public static string MessageBox262_invalidSize = "{0}必须是一个{1}至{2}间的整数";
		/// <summary>
		/// "{0}" takes "MessageBox264_RecycleBin" or "MessageBox265_Trash", with padding spaces
		/// kept.
		/// </summary>
		public static string MessageBox263_Delete = " 删除到{0} ";
		/// <summary>
		/// "回收站" (recycle bin) and "废纸篓" (trash) are the platform words for the same place.
		/// </summary>
		public static string MessageBox264_RecycleBin = "回收站";
		public static string MessageBox265_Trash = "废纸篓";
		
		/// <summary>
		/// "{0}" takes the path of the missing recent project.
		/// </summary>
		public static string MessageBox266_ProjectNotFound = "未能找到{0}。 是否从最近使用项目列表中将其移除？";
		/// <summary>
		/// This says the project path is too long.
		/// </summary>
		public static string Messagebox267_TooLongPath = "要创建的项目的完整路径过长，请缩短项目的名称或位置的长度";
		
		/// <summary>
		/// This asks the user to close before an update installs.
		/// </summary>
		public static string MessageBox268_PleaseCloseCosos = "安装更新前请先关闭cocos，以保证安装的正常进行";
		
		/// <summary>
		/// These are two simulator questions: download it, or use it if installed.
		/// </summary>
		public static string MessageBox269_WetherDownSimulator = "当前项目可以使用Cocos Web Simulator运行。是否要到商店中下载Cocos Web Simulator？";
		public static string MessageBox270_WetherUseSimulator = "检测到已经安装了Cocos Web Simulator。是否要使用Cocos Web Simulator运行当前项目？";
		
		/// <summary>
		/// This is the crash feedback subject.
		/// </summary>
		public static string MessageBox271_FeedBackSubject = "崩溃反馈";
		/// <summary>
		/// The limit of 160 characters is stated here and in "MessageBox277_FeedBackInfo". Both
		/// texts and any length check must agree.
		/// </summary>
		public static string MessageBox271_FeedBackInfo =  "喷一喷崩溃是如何发生的吧?(160字以内)";
		/// <summary>
		/// The underscore in the face is a drawn character, not an access-key marker like those in
		/// the "(_X)" labels.
		/// </summary>
		public static string MessageBox271_FeedBackInfo1 = "╮(╯_╰)╭ 唉呀，发生这种状况";
		/// <summary>
		/// These are crash feedback lines. The last two end with colons, with "邮箱" (email) in the
		/// support label.
		/// </summary>
		public static string MessageBox272_FeedBackInfo2 = "我的内心也是崩溃的…";
		public static string MessageBox273_RestartSolnoria = "重新启动cocos";
		public static string MessageBox274_FeedBackInfo = "帮我改进一下吧~";
		public static string MessageBox275_FeedBackInfo = "告诉我也是可以的呦:";
		public static string MessageBox276_FeedBackInfo = "技术支持邮箱:";
		public static string MessageBox277_FeedBackInfo = "反馈信息不能超过160个字符.";
		
		
		#endregion
		
		#region DataError
		/// <summary>
		/// These are data errors numbered 1 to 16, each naming one broken or missing file kind.
		/// </summary>
		public static string DataError1_PngNotExist = "配对的PNG图片不存在";
		public static string DataError2_FntIsBroke = "fnt文件已损坏";
		public static string DataError3_ImageIsBroke = "图片已损坏";
		public static string DataError4_ParentNotExist = "父目录不存在";
		public static string DataError5_CsdAnalysisFailed = "csd文件解析错误";
		/// <summary>
		/// "{0}" takes the directory name.
		/// </summary>
		public static string DataError6_DirNotExist = "{0}目录不存在";
		/// <summary>
		/// "{0}" takes the name of the missing item.
		/// </summary>
		public static string DataError7_NotExist = "{0}不存在";
		public static string DataError8_ImperfectRes = "资源不完整";
		/// <summary>
		/// "{0}" takes the paired file name, shown between escaped quotes with inner spaces.
		/// </summary>
		public static string DataError9_PairFileNotExist = "配对文件\" {0} \"不存在";
		/// <summary>
		/// This says the exported JSON is not an older-format animation.
		/// </summary>
		public static string DataError10_ExportJsonError = "该exportJson文件不是1.x版本的动画";
		/// <summary>
		/// This says loading failed because the file may be damaged.
		/// </summary>
		public static string DataError11_FileCorrupted = "加载失败，该文件可能已经损坏";
		
		/// <summary>
		/// These say the font, 3D model and 3D particle files are damaged.
		/// </summary>
		public static string DataError12_FontIsBroke = "字体文件已损坏";
		public static string DataError13_Sprite3DIsBroke = "3D模型文件已损坏";
		public static string DataError14_Particle3DIsBroke = "3D粒子文件已损坏";
		/// <summary>
		/// These say multipage fnt files and xml fnt files are not supported.
		/// </summary>
		public static string DataError15_FntFormatNotSupport = "solnoria2dx不支持多页fnt文件";
		public static string DataError16_FntXmlNotSupport = "solnoria2dx不支持xml格式fnt文件";
		
		#endregion
	    
		#region LauncherPage
		/// <summary>
		/// "\n" splits the failure notice from the explanation line.
		/// </summary>
		public static string Tooltip_NoNetwork = "网络连接失败。\n未连接到互联网时将无法使用一键配置。";
		
		/// <summary>
		/// These are launcher tabs: projects, documents, tutorials, search, store, downloads,
		/// recent projects and login.
		/// </summary>
		public static string Launcher_Projects = "项目";
		public static string Launcher_Document = "文档";
		public static string Launcher_Tutorial = "教程";
		public static string Launcher_Search = "搜索";
		public static string Launcher_SolnoriaStore = "商店";
		public static string Launcher_Downloads = "下载";
		/// <summary>
		/// This ends with an ASCII colon before the recent list.
		/// </summary>
		public static string Launcher_OpenRecent = "最近打开项目:";
		public static string Launcher_Login = "登录";
		
		/// <summary>
		/// These are login texts: failed, sign up, account hint, user name or email, password,
		/// forgot password and remember me.
		/// </summary>
		public static string Launcher_FailedToLogin = "登录失败";
		public static string Launcher_Signup = "注册";
		/// <summary>
		/// The leading asterisk is part of the text.
		/// </summary>
		public static string Launcher_LogintoSolnoria = "*可用cocos开发者平台帐号登录";
		public static string Launcher_UserAndEmail = "邮箱/用户名";
		public static string Launcher_Password = "密码";
		public static string Launcher_ForgotPassword = "忘记密码";
		public static string Launcher_RememberMe = "自动登录";
		
		/// <summary>
		/// These are empty name and password errors, log out, other, invalid project, the path
		/// check and open.
		/// </summary>
		public static string Launcher_EmptyUserName = "用户名不能为空";
		public static string Launcher_EmptyPassword = "密码不能为空";
		public static string Launcher_LogOut = "退出";
		public static string Launcher_Other = "其他";
		public static string Launcher_InvalidProj = "当前项目无法正常打开,是否移除该项？";
		public static string Launcher_ContainChs = "选择的项目路径中包含中文字符，无法打开，请重新选择";
		public static string Launcher_Open =  "打开";
		
		/// <summary>
		/// "{0}" takes the name of the download that failed.
		/// </summary>
		public static string Launcher_DownloadFailed = "{0}下载失败，请检查网络连接";
		/// <summary>
		/// These are download states: downloading, downloaded, confirm delete, and confirm close
		/// while downloading.
		/// </summary>
		public static string Launcher_Downloading = "下载中";
		public static string Launcher_Downloaded = "已下载";
		public static string Launcher_ConfirmDelete = "你确定要删除此下载任务吗？";
		public static string Launcher_ConfirmClose = "有任务正在下载，确定要退出cocos吗？";
		
		/// <summary>
		/// This is the feedback form: title, login needed, type, description and submit, then four
		/// feedback types.
		/// </summary>
		public static string Launcher_Feedback = "反馈";
		public static string Launcher_FeedbackNoLogin = "未登录，请登录后进行反馈！";
		public static string Launcher_QUClassify = "问题类型：";
		public static string Launcher_QUDescribe = "问题描述：";
		public static string Launcher_Submit = "提交";
		public static string Launcher_Feature = "功能使用";
		public static string  Launcher_CodeIssues = "代码问题";
		public static string Launcher_BugFeedback = "Bug 反馈";
		public static string Launcher_UserFeedback = "意见反馈";
		/// <summary>
		/// These are the feedback result messages.
		/// </summary>
		public static string Launcher_SucceedFeedback = "感谢您提交宝贵意见，我们会尽快与您取得联系";
		public static string Launcher_FailureFeedback = "糟糕，出错了！请重新反馈";
        /// <summary>
        /// These are download in progress, then two hint lines: your files appear here, and go to
        /// the store.
        /// </summary>
        public static string Launcher_IsDownloading = "下载中，请稍候...";
		public static string Launcher_DownloadHint1 = "您下载的文件将会出现在这里，";
		public static string Launcher_DownloadHint2 = "快去商店逛逛吧。";
		/// <summary>
		/// This says the description cannot be empty.
		/// </summary>
		public static string Launcher_FeedbackCantBeEmpty = "问题描述不能为空，请重新反馈";
		

		/// <summary>
		/// These are uninstall, update and get.
		/// </summary>
		public static string Launcher_Uninstall  = "卸载";
		public static string Launcher_Update = "更新";
		public static string Launcher_Get = "获取";
		/// <summary>
		/// "{0}" takes the item name, padded with spaces inside Chinese quotes. The entries after
		/// it use the same style.
		/// </summary>
		public static string Launcher_ConfirmUninstall = "确定卸载“ {0} ”？";
		public static string Launcher_MsgConfirmDelete = "确定删除“ {0} ”？";
		public static string Launcher_AlreadyInstalled  = " “ {0} ” 在外部已安装";
		public static string Launcher_AlreadyUninstalled = " “ {0} ” 在外部已卸载";
		public static string Launcher_MacUninstall = "请到您的应用程序中手动删除“ {0} ”";
		public static string Launcher_NotExist  = " “ {0} ”已被删除或被卸载，请重新获取。";
		/// <summary>
		/// This reads "click to refresh".
		/// </summary>
		public static string Launcher_ClickRefresh = "点击刷新";
		public static string Launcher_FileDamaged = " “ {0} ”下载损毁请重新下载";
		/// <summary>
		/// These are paused and continue, and "Launcher_Start" reads "继续" (continue).
		/// </summary>
		public static string Launcher_Paused = "已暂停";
		public static string Launcher_Start = "继续";
	    /// <summary>
	    /// This reports an illegal download directory and offers to open settings.
	    /// </summary>
	    public static string Launcher_IllegalPath = "非法的下载保存目录，是否前往设置页面进行设置？";
		public static string Launcher_OpenSolnoria = "打开cocos";
		/// <summary>
		/// These are common questions and hot search.
		/// </summary>
		public static string Launcher_UsualQuestions = "常见问题解答";
		public static string Launcher_HotSearch = "热门搜索";
        /// <summary>
        /// This asks the user to close before installing a plugin.
        /// </summary>
        public static string Launcher_PluginInstallPrompt = "安装插件前请先关闭cocos，以保证安装的正常进行";
		#endregion
		
		#region InstallPage
		/// <summary>
		/// These are installer labels: framework, Android, download settings and save directory.
		/// </summary>
		public static string Installer_Framework = "框架";
		public static string Installer_Android = "Android相关";
	    public static string Installer_DownloadSetting = "下载设置";
	    public static string Installer_SaveDir = "保存目录";
	    /// <summary>
	    /// "{0}" takes a preformatted size string, not a raw number.
	    /// </summary>
	    public static string Installer_FileSumSize = "文件总大小：{0}";
	    /// <summary>
	    /// The leading Chinese comma shows that this text is appended right after
	    /// "Installer_FileSumSize". "{0}" takes the free space.
	    /// </summary>
	    public static string Installer_DiskSize = "，磁盘剩余空间：{0}";
	    /// <summary>
	    /// These are download-and-install and select directory.
	    /// </summary>
	    public static string Installer_Downstall = "下载安装";
	    public static string Installer_PlsSelectDir = "请选择保存与安装目录";
		/// <summary>
		/// These are files exist, all finished (active after a restart), and a same-named file
		/// being checked.
		/// </summary>
		public static string Installer_FilesExist = "检测到下列文件已经存在，是否进行替换？";
		public static string Installer_AllFinished = "全部安装完成，配置将在Cocos Studio重启后生效。";
		public static string Installer_SameFileExists = "已存在同名文件，正在检测是否为同一文件";
		/// <summary>
		/// "{0}" takes the name of the item being downloaded. "Installer_InstallFile" uses the same
		/// style.
		/// </summary>
		public static string Installer_DownloadFile = "下载 {0}";
		public static string Installer_InstallFile = "安装 {0}";
		/// <summary>
		/// "{0}" takes the item name with no spaces around it. Passing "JDK" gives "下载JDK失败，请重新尝试".
		/// </summary>
		public static string Installer_FaieldToDownload = "下载{0}失败，请重新尝试";
		
		/// <summary>
		/// "{0}" takes the item name, in the same shape as the download failure. Passing "JDK"
		/// gives "安装JDK失败，请重新尝试".
		/// </summary>
		public static string Installer_FailedToInstall = "安装{0}失败，请重新尝试";
		/// <summary>
		/// These are the save-config error and show output.
		/// </summary>
		public static string Installer_FailedToSave = "保存配置信息时出错，请重新尝试";
		public static string Installer_ShowOutput = "显示输出信息";
		/// <summary>
		/// These are four exit confirmations: downloading, installing, download unfinished and
		/// install unfinished.
		/// </summary>
		public static string Installer_NowDownloading = "正在进行下载，确定要退出吗？";
		public static string Installer_NowInstalling = "正在进行安装，确定要退出吗？";
		public static string Installer_DownloadUnfinished = "下载还未完成，确定要退出吗？";
		public static string Installer_InstallUnfinished = "安装还未完成，确定要退出吗？";
		/// <summary>
		/// "{0}" takes the environment variable name. The square brackets are literal text.
		/// </summary>
		public static string Installer_PromptJDK = "安装JDK将会覆盖现有环境变量中[{0}]的值，是否继续？";
		#endregion
		
	}
}
