/*
 * A MonoBehaviour with an empty body, so attaching it adds no behaviour to a GameObject.
 */
using UnityEngine;

using System;                        //使用"Byte"
using System.Collections;            //使用C#.NET的"IEnumerator"表示式。
using System.Collections.Generic;    //使用C#.NET的"List<>"變數型態。
using System.Text.RegularExpressions;//使用Regex文字檢查。

public class ParseMissionPage : MonoBehaviour
{

}
