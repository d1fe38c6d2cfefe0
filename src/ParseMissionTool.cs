/*
 * Derives from UnitySingletonG<ParseMissionTool> and declares no members of its own.
 */
using UnityEngine;

using System.Collections;            //使用C#.NET的"IEnumerator"表示式。
using System.Collections.Generic;    //使用C#.NET的"List<>"變數型態。

using Parse;
using LitJson;

public class ParseMissionTool : UnitySingletonG<ParseMissionTool>
{

}
