/*
 * Builds one quiz round: answer words with their meanings and example sentences, plus distractor
 * words and meanings. The data comes from tab-separated vocabulary text assets under Resources or
 * from the player's saved word books. Each loader first clears all five lists. It then fills
 * EnglishList, ChineseList and DescriptionList at matching indexes, and the two Other lists at
 * matching indexes. It takes the CN columns when GameData.UserLanguage is "CN" and the TW columns
 * for any other value. Chapter stages take a block of ten lines as answers. Mission stages sample
 * from their own file and from other mission files. Custom and wrong-word loads take up to ten
 * saved words and draw distractors from a random chapter file.
 */
using UnityEngine;
using System.Collections.Generic;

public class VocabularyData
{
	/// <summary>
	/// 正確答案單字
	/// </summary>
	public List<string>	EnglishList = new List<string>();
	/// <summary>
	/// 正確解釋
	/// </summary>
	public List<string> ChineseList = new List<string>();
	/// <summary>
	/// 單字例句
	/// </summary>
	public List<string> DescriptionList = new List<string>();
	/// <summary>
	/// 放其他本題庫的干擾單字
	/// </summary>
	public List<string> OtherEnglishList = new List<string>();
	/// <summary>
	/// 放其他本題庫的干擾解釋
	/// </summary>
	public List<string> OtherChineseList = new List<string>();

    /// <summary>
    /// Answers and distractors come from different positions of one random ordering, so no line is
    /// used both ways. Unlike LoadData, the answers are not shuffled afterwards. Every chosen line
    /// must split into at least five fields, because indexes up to 4 are read directly.
    /// </summary>
    public void LoadChallengeData(int Level, int SubLevel)
    {

        EnglishList.Clear();
        ChineseList.Clear();
        DescriptionList.Clear();
        OtherEnglishList.Clear();
        OtherChineseList.Clear();

        // Each line of a data file is tab-separated: word, TW meaning, TW description, CN meaning,
        // CN description.
        TextAsset myData = (TextAsset)Resources.Load("VocabularyData/chapter" + Level + "-" + SubLevel , typeof(TextAsset));

        string Data = myData.text;
        string[] WordLine = Data.Split(new char[] { '\n' });
        // Assumes the file has 200 lines, since the random order covers lines 0-199; its first 90
        // are used: 20 answers, then 70 distractors, with no line used twice.
        int[] DifferentWords = RandomTool.RandomNumber(200);
        //正確答案載入隨機選擇20個單字
        for (int i = 0; i < 20; i++)
        {
            string[] WordSet = WordLine[DifferentWords[i]].Split(new char[] { '\t' });

            EnglishList.Add(WordSet[0]);


            if (GameData.UserLanguage == "CN")
            {
                ChineseList.Add(WordSet[3]);
                DescriptionList.Add(WordSet[4]); 
            }
            else
            {
                ChineseList.Add(WordSet[1]);
                DescriptionList.Add(WordSet[2]); 
            }

        }

        // Distractors keep only the word and its meaning; no example sentence is stored for them.
        for (int i = 20; i < 90; i++)
        {
            string[] OtherWordSet = WordLine[DifferentWords[i]].Split(new char[] { '\t' });

            OtherEnglishList.Add(OtherWordSet[0]);

            if (GameData.UserLanguage == "CN")
            {
                OtherChineseList.Add(OtherWordSet[3]);
            }
            else
                OtherChineseList.Add(OtherWordSet[1]);
        }

    }

	/// <summary>
	/// The stage selects both the file and a ten-line block. Stage 1 gives book 1, area 0; stage 20
	/// gives book 1, area 19; stage 21 gives book 2, area 0. So each book file serves 20 stages of
	/// ten words each. A missing asset leaves the lists holding whatever the previous load put
	/// there.
	/// </summary>
	public void LoadData(int chapter, int stage)
	{
		int book = 1 + (stage - 1) / 20;//帶入第幾本既用來選擇題庫
		int area = (stage - 1) % 20;//子關卡決定單次進行的10單位數

        TextAsset myData = (TextAsset)Resources.Load("VocabularyData/chapter" + chapter +
            "-" + book, typeof(TextAsset));

		if (myData != null)
		{
			string Data = myData.text;
			_LoadData(Data, area);
		}
	}

    private void _LoadData(string TextData, int area)
    {
        EnglishList.Clear();
        ChineseList.Clear();
        DescriptionList.Clear();
        OtherEnglishList.Clear();
        OtherChineseList.Clear();

        string[] WordLine = TextData.Split(new char[] { '\n' });

        for (int i = 0; i < WordLine.Length; i++)
        {
            string[] WordSet = WordLine[i].Split(new char[] { '\t' });
            if (WordSet.Length >= 5)
            {
                if (i >= area * 10 && i < (area + 1) * 10)//帶入陣列總數值判斷是否介於這個區域
                {
                    EnglishList.Add(WordSet[0]);

                    if (GameData.UserLanguage == "CN")
                    {
                        ChineseList.Add(WordSet[3]);
                        DescriptionList.Add(WordSet[4]); 
                    }
                    else
                    {
                        ChineseList.Add(WordSet[1]);
                        DescriptionList.Add(WordSet[2]); 
                    }


                }
                else
                {
                    OtherEnglishList.Add(WordSet[0]);
                    if (GameData.UserLanguage == "CN")
                    {
                        OtherChineseList.Add(WordSet[3]);
                    }
                    else
                        OtherChineseList.Add(WordSet[1]);
                }
            }

        }
		// Shuffles both groups so the question order does not follow the file order.
		ListRandomSet();
	}

	/// <summary>
	/// Repeatedly draws a random index from the items left and moves that entry, together with its
	/// meaning and sentence, into new lists; this keeps the parallel lists aligned. The integer
	/// overload of Random.Range excludes its upper bound, so x is always a valid index. The fields
	/// are then pointed at the new lists, so anything still holding the old lists sees them
	/// emptied.
	/// </summary>
	private void ListRandomSet()
	{
		List<string> _EnglishList = new List<string>();
		List<string> _ChineseList = new List<string>();
        List<string> _DescriptionList = new List<string>();

		while (EnglishList.Count > 0)
		{
			int x = Random.Range(0, EnglishList.Count);

			_EnglishList.Add(EnglishList[x]);
			_ChineseList.Add(ChineseList[x]);
            _DescriptionList.Add(DescriptionList[x]);

			EnglishList.RemoveAt(x);
			ChineseList.RemoveAt(x);
            DescriptionList.RemoveAt(x);
		}
		EnglishList = _EnglishList;
		ChineseList = _ChineseList;
        DescriptionList = _DescriptionList;

		// Distractors are shuffled the same way, with no sentence list.
		List<string> _OtherEnglishList = new List<string>();
		List<string> _OtherChineseList = new List<string>();

		while (OtherEnglishList.Count > 0)
		{
			int x = Random.Range(0, OtherEnglishList.Count);

			_OtherEnglishList.Add(OtherEnglishList[x]);
			_OtherChineseList.Add(OtherChineseList[x]);

			OtherEnglishList.RemoveAt(x);
			OtherChineseList.RemoveAt(x);
		}
		OtherEnglishList = _OtherEnglishList;
		OtherChineseList = _OtherChineseList;
	}

	//木箱單字練習
	public void LoadData_mission(int stage)
	{

        // Loads the stage's own mission file for answers and one or two other files for distractor
        // meanings.
        TextAsset myData = (TextAsset)Resources.Load("VocabularyData/mission-" + stage, typeof(TextAsset));

        Debug.Log("MissionStage=" + stage);
        TextAsset WrongWordData = null;
        TextAsset WrongWordData2 = null;
        string Data2;

        // Above stage 66, distractors come from one random chapter file. Random.Range excludes the
        // upper bound, so the chapter is 4 or 5 and the sub file is 1 to 4.
        if (stage > 66)//載入常做錯題庫
        {
            int RandomChapter = Random.Range(4, 6);
            int RandomSub = Random.Range(1, 5);
            Debug.Log("WrongWordStageNum=" + RandomChapter + "-" + RandomSub);
            WrongWordData = (TextAsset)Resources.Load("VocabularyData/chapter" + RandomChapter +
                "-" + RandomSub, typeof(TextAsset));
            Data2 = WrongWordData.text;
        }
        else//載入前兩關的題目
        {
            // Otherwise the distractors come from the other two mission files in the same group of
            // three stages. Stage 4 gives 2 plus (3/3)*3 = 5, and 0 turned into 3 plus 3 = 6.
            // Stage 5 gives 6 and 4. Stage 6 gives 4 and 5.
            int SelectChapterData = (stage + 1) % 3;

            if (SelectChapterData == 0)
            {
                SelectChapterData = 3;
            }
            SelectChapterData = SelectChapterData + ((stage - 1) / 3) * 3;

            int SelectChapterData2 = (stage + 2) % 3;

            if (SelectChapterData2 == 0)
            {
                SelectChapterData2 = 3;
            }

            SelectChapterData2 = SelectChapterData2 + ((stage - 1) / 3) * 3; 

            WrongWordData = (TextAsset)Resources.Load("VocabularyData/mission-" + SelectChapterData, typeof(TextAsset));
            WrongWordData2 = (TextAsset)Resources.Load("VocabularyData/mission-" + SelectChapterData2, typeof(TextAsset));
            // A newline joins the two files so their last and first lines stay separate when
            // split.
            Data2 = WrongWordData.text + "\n" + WrongWordData2.text;
        }



        // Without the stage's own file, the lists are neither cleared nor filled; only a log line
        // is written.
        if (myData != null)
        {
            string Data = myData.text;

            _LoadData_mission(Data, Data2);
        }
        else
        {
            Debug.Log("無VocabularyData資料");
        }
    }

    /// <summary>
    /// Flattens every field of every line into one stream and assigns each field to a column by its
    /// position mod 5. Every non-empty line must therefore hold exactly five fields; a line with
    /// one field more or fewer shifts the columns of all the lines after it.
    /// </summary>
    private void _LoadData_mission(string TextData, string WrongTextData)
    {
        EnglishList.Clear();
        ChineseList.Clear();
        DescriptionList.Clear();
        OtherEnglishList.Clear();
        OtherChineseList.Clear();

        // Empty lines, such as one after a final newline, are dropped before the fields are counted.
        string[] WordLine = TextData.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);

        //先把資料攤成流
        List<string> _MyWordData = new List<string>();

        for (int i = 0; i < WordLine.Length; i++)
        {
            string[] WordSet = WordLine[i].Split(new char[] { '\t' });
            _MyWordData.AddRange(WordSet);
        }

        //再依據Index放進不同類別
        List<string> myChineseList1 = new List<string>();
        List<string> myEnglishList = new List<string>();
        List<string> myDescriptionList = new List<string>();

        List<string> myChineseList2 = new List<string>();
        List<string> myDescriptionList2 = new List<string>();


        //先全部先存起來
        for (int i = 0; i < _MyWordData.Count; i++)
        {
            // Field position mod 5 gives the column: 0 word, 1 and 2 TW meaning and description,
            // 3 and 4 CN meaning and description.
            switch (i % 5)
            {
                case 0:
                    myEnglishList.Add(_MyWordData[i]);
                    break;

                case 1:
                    myChineseList1.Add(_MyWordData[i]);
                    break;

                case 2:
                    myDescriptionList.Add(_MyWordData[i]);
                    break;


                case 3:
                    myChineseList2.Add(_MyWordData[i]);
                    break;


                case 4:
                    myDescriptionList2.Add(_MyWordData[i]);
                    break;

                default:
                    break;
            }

        }

        //10個單字 正確中文 反確解釋
        for (int i = 0; i < 10; i++)
        {
            // Draws ten answers without replacement, removing the drawn index from all five column
            // lists so they stay aligned. The file must supply at least ten rows.
            int randomWordline = Random.Range(0, myEnglishList.Count);

            EnglishList.Add(myEnglishList[randomWordline]);

            if (GameData.UserLanguage == "CN")
            {
                ChineseList.Add(myChineseList2[randomWordline]);
                DescriptionList.Add(myDescriptionList2[randomWordline]);
            }
            else
            {
                ChineseList.Add(myChineseList1[randomWordline]);
                DescriptionList.Add(myDescriptionList[randomWordline]);
            }

            myEnglishList.RemoveAt(randomWordline);

            myChineseList1.RemoveAt(randomWordline);
            myChineseList2.RemoveAt(randomWordline);

            myDescriptionList.RemoveAt(randomWordline);
            myDescriptionList2.RemoveAt(randomWordline);
        }


        //錯誤干擾文字


        string[] WrongWordLine = WrongTextData.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        Debug.Log("WrongWordCount="+ WrongWordLine.Length);
        //先把資料攤成流
        List<string> MyWrongWordData = new List<string>();

        // The distractor text is flattened the same way. Only the meaning column for the current
        // language is kept: position mod 5 equal to 3 for CN, 1 otherwise.
        for (int i = 0; i < WrongWordLine.Length; i++)
        {
            string[] WordSet = WrongWordLine[i].Split(new char[] { '\t' });
            MyWrongWordData.AddRange(WordSet);
        }

        //再依據Index放進不同類別
        List<string> _myChineseList1 = new List<string>();

        if (GameData.UserLanguage == "CN")
        {
            for (int i = 0; i < MyWrongWordData.Count; i++)
            {
                if (i % 5 == 3)
                {
                    _myChineseList1.Add(MyWrongWordData[i]);
                }
            }
        }
        else
        {
            for (int i = 0; i < MyWrongWordData.Count; i++)
            {
                if (i % 5 == 1)
                {
                    _myChineseList1.Add(MyWrongWordData[i]);
                }
            }
        }
        //30個其他干擾解釋
        for (int i = 0; i < 30; i++)
        {
            // Draws thirty meanings without replacement, so the pool must hold at least thirty.
            // Only OtherChineseList is filled in mission loads; OtherEnglishList stays empty.
            int randomWordline = Random.Range(0, _myChineseList1.Count);
            OtherChineseList.Add(_myChineseList1[randomWordline]);
            _myChineseList1.RemoveAt(randomWordline);
        }
    }


	/// <summary>
	/// Main_CustomWord.CurBookNum selects the saved book: 1 is CustomWordData, 2 WrongWordData, and
	/// 3 to 6 the four UserWordData books. Any other value leaves data_count at zero, so no answers
	/// are taken.
	/// </summary>
	public void LoadData_CustomWord()
	{
		EnglishList.Clear();
		ChineseList.Clear();
        DescriptionList.Clear();
        OtherEnglishList.Clear();
        OtherChineseList.Clear();


		Debug.Log("LoadBook" + Main_CustomWord.CurBookNum);

		int data_count = 0;

		switch (Main_CustomWord.CurBookNum)
		{
			case 1:
				data_count = CustomWordData.CustomWord.EnglishList.Count;
				break;
			case 2:
				data_count = WrongWordData.WrongWord.EnglishList.Count;
				break;
			case 3:
				data_count = UserWordData1.UserWord1.EnglishList.Count;
				break;
			case 4:
				data_count = UserWordData2.UserWord2.EnglishList.Count;
				break;
			case 5:
				data_count = UserWordData3.UserWord3.EnglishList.Count;
				break;
			case 6:
				data_count = UserWordData4.UserWord4.EnglishList.Count;
				break;
		}

		// The saved lists are copied into arrays and then into working lists. Drawing answers
		// removes items from these copies only and leaves the saved books unchanged.
		string[] Eng = new string[data_count];
		string[] Chi = new string[data_count];
        string[] Des = new string[data_count];
		switch (Main_CustomWord.CurBookNum)
		{
			case 1:
				CustomWordData.CustomWord.EnglishList.CopyTo(Eng);
				CustomWordData.CustomWord.ChineseList.CopyTo(Chi);
                CustomWordData.CustomWord.DescriptionList.CopyTo(Des);
				break;
			case 2:
				WrongWordData.WrongWord.EnglishList.CopyTo(Eng);
				WrongWordData.WrongWord.ChineseList.CopyTo(Chi);
                WrongWordData.WrongWord.DescriptionList.CopyTo(Des);
				break;
			case 3:
				UserWordData1.UserWord1.EnglishList.CopyTo(Eng);
				UserWordData1.UserWord1.ChineseList.CopyTo(Chi);
                UserWordData1.UserWord1.DescriptionList.CopyTo(Des);
				break;
			case 4:
				UserWordData2.UserWord2.EnglishList.CopyTo(Eng);
				UserWordData2.UserWord2.ChineseList.CopyTo(Chi);
                UserWordData2.UserWord2.DescriptionList.CopyTo(Des);
				break;
			case 5:
				UserWordData3.UserWord3.EnglishList.CopyTo(Eng);
				UserWordData3.UserWord3.ChineseList.CopyTo(Chi);
                UserWordData3.UserWord3.DescriptionList.CopyTo(Des);
				break;
			case 6:
				UserWordData4.UserWord4.EnglishList.CopyTo(Eng);
				UserWordData4.UserWord4.ChineseList.CopyTo(Chi);
                UserWordData4.UserWord4.DescriptionList.CopyTo(Des);
				break;
		}

		//正確單字
		List<string> MyEnglish = new List<string>();
		List<string> MyChinese = new List<string>();
        List<string> MyDes = new List<string>();
		MyEnglish.AddRange(Eng);
		MyChinese.AddRange(Chi);
        MyDes.AddRange(Des);

		// Takes up to ten answers without replacement. A book with fewer words yields only that
		// many, and an empty book yields none.
		for (int i = 0; i < 10; i++)
		{
			//有單字的情況下
			if (MyEnglish.Count > 0)
			{
				int randomInt = Random.Range(0, MyEnglish.Count);
				EnglishList.Add(MyEnglish[randomInt]);
				ChineseList.Add(MyChinese[randomInt]);
                DescriptionList.Add(MyDes[randomInt]);

				MyEnglish.RemoveAt(randomInt);
				MyChinese.RemoveAt(randomInt);
                MyDes.RemoveAt(randomInt);

			}
			else
			{
				//沒單字了
				break;
			}
		}

        //加載其他單字
        TextAsset myData = (TextAsset)Resources.Load("VocabularyData/chapter"
                                                     + Random.Range(1, 7) + "-" + Random.Range(1, 6), typeof(TextAsset));
        // Distractors come from a random chapter file. Random.Range excludes its upper bound, so
        // the chapter is 1 to 6 and the sub file 1 to 5.
        string Data = myData.text;
        string[] OtherWordset = Data.Split(new char[] { '\n' });


        List<string> MyOtherPool = new List<string>();

        MyOtherPool.AddRange(OtherWordset);

        // Draws lines at random without replacement until 40 distractors are collected or the
        // lines run out. Lines with fewer than five fields are skipped. Words already chosen as
        // answers are rejected through CheckRepeatWord, so no distractor word equals an answer
        // word.
        while (MyOtherPool.Count > 0 && OtherEnglishList.Count<40)
        {
            int RandomLine = Random.Range(0, MyOtherPool.Count);


            string[] OtherWordSet = MyOtherPool[RandomLine].Split(new char[] { '\t' });
            MyOtherPool.RemoveAt(RandomLine);
            if (OtherWordSet.Length >= 5)
            {
                if (!CheckRepeatWord(OtherWordSet[0]))
                {
                    OtherEnglishList.Add(OtherWordSet[0]);

                    if (GameData.UserLanguage == "CN")
                    {
                        OtherChineseList.Add(OtherWordSet[3]);

                    }
                    else
                        OtherChineseList.Add(OtherWordSet[1]);
                }
                else
                {
                    Debug.Log("題庫重覆");
                }
            }
            else
                Debug.Log("VocabularyData源資料，格式異常!");

        }
	}

	/// <summary>
	/// Follows the custom-word loader's steps but always reads the wrong-word book. Each of its
	/// three lists is copied into an array sized by that list's own count.
	/// </summary>
	public void LoadData_WrongWord()
	{
		EnglishList.Clear();
		ChineseList.Clear();
        DescriptionList.Clear();
        OtherEnglishList.Clear();
        OtherChineseList.Clear();

		//複製出來當暫存
		string[] tempEnglish = new string[WrongWordData.WrongWord.EnglishList.Count];
		string[] tempChinese = new string[WrongWordData.WrongWord.ChineseList.Count];
        string[] tempDescription = new string[WrongWordData.WrongWord.DescriptionList.Count];

		WrongWordData.WrongWord.EnglishList.CopyTo(tempEnglish);
		WrongWordData.WrongWord.ChineseList.CopyTo(tempChinese);
        WrongWordData.WrongWord.DescriptionList.CopyTo(tempDescription);

		//正確單字
		List<string> MyEnglish = new List<string>();
		List<string> MyChinese = new List<string>();
        List<string> MyDescription = new List<string>();

		MyEnglish.AddRange(tempEnglish);
		MyChinese.AddRange(tempChinese);
		MyDescription.AddRange(tempDescription);

		for (int i = 0; i < 10; i++)
		{
			//有單字的情況下
			if (MyEnglish.Count > 0)
			{
				int randomInt = Random.Range(0, MyEnglish.Count);
				EnglishList.Add(MyEnglish[randomInt]);
				ChineseList.Add(MyChinese[randomInt]);
                DescriptionList.Add(MyDescription[randomInt]);

				MyEnglish.RemoveAt(randomInt);
				MyChinese.RemoveAt(randomInt);
                MyDescription.RemoveAt(randomInt);

			}
			else
			{
				//沒單字了
				break;
			}
		}

        //加載其他單字
        TextAsset myData = (TextAsset)Resources.Load("VocabularyData/chapter"
                                                     + Random.Range(1, 7) + "-" + Random.Range(1, 6), typeof(TextAsset));
        // Fills the distractor pool the same way as the custom-word loader: a random chapter file,
        // at most 40 entries and no answer words.
        string Data = myData.text;
        string[] OtherWordset = Data.Split(new char[] { '\n' });


        List<string> MyOtherPool = new List<string>();

        MyOtherPool.AddRange(OtherWordset);

        while (MyOtherPool.Count > 0 && OtherEnglishList.Count<40)
        {
            int RandomLine = Random.Range(0, MyOtherPool.Count);


            string[] OtherWordSet = MyOtherPool[RandomLine].Split(new char[] { '\t' });
            MyOtherPool.RemoveAt(RandomLine);
            if (OtherWordSet.Length >= 5)
            {
                if (!CheckRepeatWord(OtherWordSet[0]))
                {
                    OtherEnglishList.Add(OtherWordSet[0]);

                    if (GameData.UserLanguage == "CN")
                    {
                        OtherChineseList.Add(OtherWordSet[3]);
                    }
                    else
                        OtherChineseList.Add(OtherWordSet[1]);
                }
                else
                {
                    Debug.Log("題庫重覆");
                }
            }
            else
                Debug.Log("VocabularyData源資料，格式異常!");

        }
	}

    /// <summary>
    /// Compares the word against the current answers with exact, case-sensitive string equality. It
    /// only filters anything once EnglishList has been filled.
    /// </summary>
    private bool CheckRepeatWord(string InputWord)
    {
        bool tempBool = false;
        for (int i = 0; i < EnglishList.Count; i++)
        {
            if (InputWord == EnglishList[i])//與已選單字吻合
            {
                tempBool = true;
                break;
            }
        }
        return tempBool;
    }

	//教學模式
	public void TeachLoad(int chapter,int stage)
	{
		int book = 1 + (stage - 1) / 20;//帶入第幾本既用來選擇題庫
		int area = (stage - 1) % 20;//子關卡決定單次進行的10單位數

        TextAsset myData = (TextAsset)Resources.Load("VocabularyData/chapter" + chapter +
            "-" + book , typeof(TextAsset));

		if (myData != null)
		{
			string Data = myData.text;
			Teach_LoadData(Data, area);
		}
		else
			Debug.Log("無VocabularyData資料");
	}

	/// <summary>
	/// Splits lines into answers and distractors like _LoadData, but it logs short lines and does
	/// not shuffle, so the answers keep their file order.
	/// </summary>
	private void Teach_LoadData(string TextData, int area)
    {
        EnglishList.Clear();
        ChineseList.Clear();
        DescriptionList.Clear();
        OtherEnglishList.Clear();
        OtherChineseList.Clear();

        string[] WordLine = TextData.Split(new char[] { '\n' });

        for (int i = 0; i < WordLine.Length; i++)
        {
            string[] WordSet = WordLine[i].Split(new char[] { '\t' });
            if (WordSet.Length >= 5)
            {
                if (i >= area * 10 && i < (area + 1) * 10)//帶入陣列總數值判斷是否介於這個區域
                {
                    EnglishList.Add(WordSet[0]);

                    if (GameData.UserLanguage == "CN")
                    {
                        ChineseList.Add(WordSet[3]);
                        DescriptionList.Add(WordSet[4]); 
                    }
                    else
                    {
                        ChineseList.Add(WordSet[1]);
                        DescriptionList.Add(WordSet[2]); 
                    }


                }
                else
                {
                    OtherEnglishList.Add(WordSet[0]);
                    if (GameData.UserLanguage == "CN")
                    {
                        OtherChineseList.Add(WordSet[3]);
                    }
                    else
                        OtherChineseList.Add(WordSet[1]);
                }
            }
            else
                Debug.Log("VocabularyData源資料，格式異常!");

        }

    }

}
