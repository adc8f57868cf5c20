/*
 * Defines the UNET messages that the client and its servers exchange. Each is a MessageBase with
 * its own MsgId, from 1000 to 1017, and handlers are registered and messages sent under that id.
 */
using UnityEngine.Networking;

public class LoginMsg : MessageBase
{
	/// <summary>
	/// The ids sit above MsgType.Highest, the range UNET keeps for its own messages, and they must
	/// stay unique because one id maps to one handler.
	/// </summary>
	public const short MsgId = 1000;
	public string device_id;
	public string session;
}

public class UserFull : MessageBase
{
	public const short MsgId = 1001;
	public long uid;
	public string nick;
	public int aid;
	public int city;
	public int[] research;
	public int researching;
	public int remainingsecond;
}

public class CityFull : MessageBase
{
	public const short MsgId = 1002;
	public int _x;
	public int _y;
	public string name;
	/// <summary>
	/// Indexed by building number; Processor.gereksinim reads lev[3] for palace needs.
	/// </summary>
	public int[] lev;
	/// <summary>
	/// pos[0] to pos[2] are the slots holding the farm, lumbermill and gold mine;
	/// UIManager.productControl skips any negative one.
	/// </summary>
	public int[] pos;
	public int[] productedResources;
	public int[] warehouseResources;
	public int building;
	public int remainingsecond;
}

public class Collect : MessageBase
{
	public const short MsgId = 1003;
	public int coord;
	public int resourcesType;
}

public class supportHash : MessageBase
{
	public const short MsgId = 1004;
	public string hash;
}

public class ChatAt : MessageBase
{
	public const short MsgId = 1005;
	public string at;
}

public class ErrorMsg : MessageBase
{
	public const short MsgId = 1006;
	public int errorui;
	/// <summary>
	/// PopupNotification shows Lang's "error" text for this code; codes 1 to 5 have texts, and any
	/// other shows its key, such as error9.
	/// </summary>
	public int errorcode;
}

public class ArmyFull : MessageBase
{
	public const short MsgId = 1007;
	public string armystring;
}

public class mapResponse : MessageBase
{
	public const short MsgId = 1008;
	public CityMap[] c;
}

public class BattleReportP : MessageBase
{
	public const short MsgId = 1009;
	public string attacker;
	public string defender;
	public int turn;
}

public class BattleReportList : MessageBase
{
	public const short MsgId = 1010;
	public long[] bid;
	public string[] attackers;
	public string[] defenders;
	public string[] results;
	public string[] cityname;
	public string[] date;
}

public class statFull : MessageBase
{
	public const short MsgId = 1011;
	public int sira;
	public string nick;
	public int aid;
	public int puan;
}

public class allstatFull : MessageBase
{
	public const short MsgId = 1012;
	/// <summary>
	/// Parallel arrays: Stats.SetAllStat walks nick and reads aid and puan at the same index, so
	/// those two must be no shorter.
	/// </summary>
	public string[] nick;
	public int[] aid;
	public int[] puan;
}

public class searchAllResponse : MessageBase
{
	public const short MsgId = 1013;
	public int[] aid;
	public string[] name;
	public int[] uye;
}

public class myAllPageFull : MessageBase
{
	public const short MsgId = 1014;
	public int aid;
	public string name;
	public string aciklama;
	public string[] uyeler;
}

public class foreignForpageFull : MessageBase
{
	public const short MsgId = 1015;
	public int aid;
	public string name;
	public string aciklama;
	public string[] uyeler;
}

public class ChatMsg : MessageBase
{
	public const short MsgId = 1016;
	/// <summary>
	/// Network_Client puts kanal 2 under FiloGrup and every other value under GlobalGrup.
	/// </summary>
	public int kanal;
	/// <summary>
	/// Kept as the row's GonderenId and sent back in ReportMsg.uid when the message is reported.
	/// </summary>
	public string uid;
	public string nick;
	public string text;
}

public class ReportMsg : MessageBase
{
	public const short MsgId = 1017;
	public string uid;
	public string text;
}
