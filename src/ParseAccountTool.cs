using UnityEngine;

using Parse;
using LitJson;

//Parse帳號相關工具
public class ParseAccountTool : UnitySingletonG<ParseAccountTool> {

}
