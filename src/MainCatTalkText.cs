/// <summary>
/// 主選單貓咪台詞
/// </summary>
public static class MainCatTalkText
{
	/// <summary>
	/// These hold the same four lines in the same order as TextCN, so one index picks the line in
	/// either language.
	/// </summary>
	public static string[] TextTW = {
		"今天也要一起背單字喔！",
		"每天進步一點點，喵～",
		"記得複習錯題本裡的單字！",
		"挑戰模式可以測試你的實力喔！"
	};

	public static string[] TextCN = {
		"今天也要一起背单词哦！",
		"每天进步一点点，喵～",
		"记得复习错题本里的单词！",
		"挑战模式可以测试你的实力哦！"
	};
}
