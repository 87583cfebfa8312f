/*
 * Holds the timeline's command proxies as static properties, all created in one pass by
 * InitCommand through CommandCreater.CreateCommand. Each property stays null until InitCommand
 * runs, so it must be called before any of them is read. EnumTimeLineCmd lists the same seven
 * commands in the same order as the properties.
 */
using DorreNix.Core.Commands;
using MonoDevelop.Components.Commands;
namespace Modules.Animation.Model
{
	/// <summary>
	/// 时间轴中使用到的命令
	/// </summary>
	static class TimeLineCommand
	{
		/// <summary>
		/// Each call passes a global command id, a label, two shortcut strings and true. The tween
		/// commands have no shortcuts, and add-frame uses K. The move commands use the arrow keys,
		/// with Control or Meta added to jump to either end.
		/// </summary>
		public static void InitCommand ()
		{
			TweenFrameCmd = CommandCreater.CreateCommand (GlobalCommand.TweenFrameCmd, 
				Modules.Communal.MultiLanguage.LanguageInfo.Animation_LineControl_TweenFrame, null, null, true);
			CancelTweenCmd = CommandCreater.CreateCommand (GlobalCommand.CancelTweenCmd, 
				Modules.Communal.MultiLanguage.LanguageInfo.Animation_LineControl_CancelTweenFrame, null, null, true);
			AddFrameCmd = CommandCreater.CreateCommand (GlobalCommand.AddFrameCmd, 
				Modules.Communal.MultiLanguage.LanguageInfo.UIAnimation_MenuText_AddFrame, "K", "K", true);

			
			// These four labels are fixed Chinese text, not entries from the language table.
			MoveToLeft= CommandCreater.CreateCommand (GlobalCommand.MoveToLeft, 
				"移到最左－不需要多语言", "Control|Left", "Meta|Left", true);
			MoveToRight= CommandCreater.CreateCommand (GlobalCommand.MoveToRight, 
				"移到最右－不需要多语言", "Control|Right", "Meta|Right", true);
			MoveLeft= CommandCreater.CreateCommand (GlobalCommand.MoveLeft, 
				"向左移动－不需要多语言", "Left", "Left", true);
			MoveRight= CommandCreater.CreateCommand (GlobalCommand.MoveRight, 
				"向右移动－不需要多语言", "Right", "Right", true);
		}
		/// <summary>
		/// 关键帧补间
		/// </summary>
		public static CommandProxy TweenFrameCmd { get; private set; }
		/// <summary>
		/// 关键帧取消补间
		/// </summary>
		public static CommandProxy CancelTweenCmd { get; private set; }
		/// <summary>
		/// 插入关键帧
		/// </summary>
		public static CommandProxy AddFrameCmd{ get; private set;}
		/// <summary>
		/// 移到最左
		/// </summary>
		public static CommandProxy MoveToLeft { get; private set;}
		/// <summary>
		/// 移到最右
		/// </summary>
		public static CommandProxy MoveToRight { get; private set; }
		/// <summary>
		/// 向左移动
		/// </summary>
		public static CommandProxy MoveLeft { get; private set; }
		/// <summary>
		/// 向右移动
		/// </summary>
		public static CommandProxy MoveRight{ get; private set;}
	
	}

	public enum EnumTimeLineCmd
	{
		TweenFrameCmd,
		CancelTweenCmd,
		AddFrameCmd,
		MoveToLeft,
		MoveToRight,
		MoveLeft,
		MoveRight,
	}
}
