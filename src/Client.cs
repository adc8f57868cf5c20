using System;
using UnityEngine;
using UnityEngine.Networking;

using System.Linq;

public class Client : NetworkManager
{  
	void Awake() {
		UIManager.instance.splash.SetActive (true);
	}
	void Start (){
		if (!Processor.burdayim && !Bismillah.first) {
			Processor.burdayim = true;
			networkPort = Processor.port;
			networkAddress = Processor.ip;
			scriptCRCCheck =false;
			StartClient ();
		}
	}

	public override void OnClientDisconnect (NetworkConnection conn)
	{
		print ("OnClientDisconnect");
		UIManager.instance.splash.SetActive (true);
		Processor.burdayim = false;
		Processor.conn = null; 
		Processor.socket = null;
		base.OnClientDisconnect (conn);
	}
	void OnFailedToConnect(NetworkConnectionError error) {
		Debug.LogWarning (error);
	}


	public override void OnClientConnect(NetworkConnection conn) { 
		print ("OnClientConnect");
			Processor.conn = conn;
			Processor.socket = this;
			client.RegisterHandler(UserFull.MsgId, UserFullF);
			client.RegisterHandler(CityFull.MsgId, CityFullF);
			client.RegisterHandler(supportHash.MsgId, supportHashf);
			client.RegisterHandler(ChatAt.MsgId, ChatAtf);
			client.RegisterHandler(ArmyFull.MsgId, armyf);
			client.RegisterHandler(mapResponse.MsgId, mapresponsef);
			client.RegisterHandler(BattleReportP.MsgId, battleresponse);
			client.RegisterHandler(BattleReportList.MsgId, bplistresponse);
			client.RegisterHandler(statFull.MsgId, statresponse);
			client.RegisterHandler(allstatFull.MsgId, allStatresponse);
			client.RegisterHandler(searchAllResponse.MsgId, FindAllResponse);
			client.RegisterHandler(myAllPageFull.MsgId, showPrivateAlly);
			client.RegisterHandler(foreignForpageFull.MsgId, showPublicAlly);
			client.RegisterHandler(ErrorMsg.MsgId, showErrorMsg);
			LoginMsg ps = new LoginMsg () {
				device_id = SystemInfo.deviceUniqueIdentifier,
				session = "123456"
			};
			conn.Send(LoginMsg.MsgId, ps);
 
			base.OnClientConnect(conn);
		 
	}
	void showErrorMsg(NetworkMessage netMsg){
		var msg = netMsg.ReadMessage<ErrorMsg> ();
		switch((I.errorUI)msg.errorui){
		case I.errorUI.notification:UIManager.instance.tn.AddNotification(Lang.l("error"+msg.errorcode));break;
		case I.errorUI.window:UIManager.instance.pn.ShowWarning(msg.errorcode);break;
		}
	}

	void showPublicAlly(NetworkMessage netMsg){
		var a = netMsg.ReadMessage<foreignForpageFull> ();
		UIManager.instance.infoAlly.ShowPublic (a);
	}
	void showPrivateAlly(NetworkMessage netMsg){
		var a = netMsg.ReadMessage<myAllPageFull> ();
		UIManager.instance.infoAlly.ShowPrivate (a);
	}
	void FindAllResponse(NetworkMessage netMsg){
		var a = netMsg.ReadMessage<searchAllResponse> ();
		UIManager.instance.findAlly.GetList(a);
	}
	void allStatresponse(NetworkMessage netMsg){
		var a = netMsg.ReadMessage<allstatFull> ();
		UIManager.instance.stats.SetAllStat(a);
	}
	void statresponse(NetworkMessage netMsg){
		var a = netMsg.ReadMessage<statFull> ();
		UIManager.instance.stats.SetUserStat(a);
	}
	void UserFullF(NetworkMessage netMsg) {
		UIManager.instance.startGame ();
		var userFull = netMsg.ReadMessage<UserFull>();
		User.me.uf = userFull;
		User.me.selectedCity = userFull.city;
		User.me.researchtime = DateTime.UtcNow.AddSeconds (User.me.uf.remainingsecond);
		setResearch ();
	}
	public static object lo = new object();
	void supportHashf(NetworkMessage netMsg) {
		supportHash ps = netMsg.ReadMessage<supportHash>();
		string targetString = "https://www.support-site.example/destek/ticket.php?eden="+User.me.uf.uid+"&did="+SystemInfo.deviceUniqueIdentifier+"&hash="+ps.hash;
		#if UNITY_ANDROID
		Application.OpenURL(targetString);
		#else
		Application.OpenURL(targetString);
		#endif  
	}
	void ChatAtf(NetworkMessage netMsg){ 
		ChatAt ps = netMsg.ReadMessage<ChatAt>();
		Network_Client.at = ps.at;
		Network_Client.Instance.SetupClient ();
	}

	void bplistresponse(NetworkMessage netMsg) {
		var x = netMsg.ReadMessage<BattleReportList> ();
		string msg = string.Empty;
 		for(int i = x.attackers.Length-1;i >= 0; i--){
			msg += x.bid[i] + ";" + x.attackers[i] + ";" + x.defenders[i] + ";" + x.results[i] + ";" + x.cityname[i] + ";"  + x.date[i] + "#";
 		}
		message.warReport = "MSG|0|2|" + msg;
		Debug.Log (msg);
	}

	void battleresponse(NetworkMessage netMsg) {
		var x = netMsg.ReadMessage<BattleReportP> ();
		UIManager.instance.splash.SetActive (false);
		UIManager.instance.mapgo.SetActive (false);
		UIManager.instance.city.SetActive (true);
		UIManager.instance.CWM.CalculateAndSimulate (x.attacker, x.defender, x.turn);
	}

	void mapresponsef(NetworkMessage netMsg) {
		var x = netMsg.ReadMessage<mapResponse> ();
		UIManager.instance.mapgo.SetActive (true);
		for (int i = 0; i < x.c.Length; i++) {
			City.citymaps[x.c[i].coord]=x.c[i]; 
			if (CreateMaps.mapParts.ContainsKey (x.c [i].coord) && CreateMaps.mapParts [x.c [i].coord].activeInHierarchy) {
				CreateMaps.mapParts[x.c[i].coord].GetComponent<petek>().reload();
			}
		}
		UIManager.instance.splash.SetActive (false);
	}

	void armyf(NetworkMessage netMsg) {
		for (int j = 0; j < City.cities.Keys.Count; j++) {
			City.cities [City.cities.Keys.ElementAt (j)].soldiers = new int[20];
		}
		UIManager.instance.harekatlar.ClearHarekat ();
		var x = netMsg.ReadMessage<ArmyFull> ();
		if (x.armystring != string.Empty) {
			var army = x.armystring.Split (new char[]{ '#' });
			for (int i = 0; i < army.Length; i++) {
				if (army [i] != string.Empty) {
					var prs = army [i].Split (new char[]{ ';' });
					int cord = int.Parse (prs [2]);

					Lobi.BattleValue.GroupStatus sts = (Lobi.BattleValue.GroupStatus)int.Parse (prs [1]);
					long uid = long.Parse (prs [0]);
					UnityEngine.Debug.Log ("cc" + cord + " " + x.armystring);
					int totalu = 0;
					if(uid == User.me.uf.uid && City.cities.ContainsKey(cord) && prs[5]!=string.Empty ){
						var psoldiers = prs [5].Split ('|');

						foreach(var psoldier in psoldiers)
						{
							var parsedsoldier=psoldier.Split(':');
							int id = int.Parse (parsedsoldier [0]);
							int number = int.Parse (parsedsoldier [1]);
							if (sts == Lobi.BattleValue.GroupStatus.standing) {
								City.cities [cord].soldiers [id] = number;
							}
							totalu += number;
						}
					}
					if (sts == Lobi.BattleValue.GroupStatus.yagmala || sts == Lobi.BattleValue.GroupStatus.yagmadandonuyo || sts == Lobi.BattleValue.GroupStatus.nakliye || sts == Lobi.BattleValue.GroupStatus.nakliyedon || sts == Lobi.BattleValue.GroupStatus.isgalegit || sts == Lobi.BattleValue.GroupStatus.nakliyedon || sts == Lobi.BattleValue.GroupStatus.konuslanmadurumunda || sts == Lobi.BattleValue.GroupStatus.somurgelestirme) {
						UIManager.instance.harekatlar.AddHarekat (i, prs, totalu, sts);
					}
				}
			}
		} 
	}

	void CityFullF(NetworkMessage netMsg) {
		lock(lo){
			var x = netMsg.ReadMessage<CityFull>();
		int cord = City.coordToInt (x._x, x._y);
			UnityEngine.Debug.Log ("cc"+cord);

		if (!City.cities.ContainsKey( cord)) {
			City.cities[cord] = new City();
		}
			City.lastproduct = DateTime.UtcNow;
			City.cities [cord].sque = DateTime.UtcNow;
			City.cities [cord].productedResources [0] = x.productedResources [0];
			City.cities [cord].productedResources [1] = x.productedResources [1];
			City.cities [cord].productedResources [2] = x.productedResources [2];
			City.cities [cord].cf = x;

			City.cities [cord].buildtime = DateTime.UtcNow.AddSeconds (City.cities [cord].cf.remainingsecond);
			if (cord == User.me.selectedCity) {
				showCity (cord);
			}
			UIManager.instance.sehirSecim.SetActive (City.cities.Count > 1);
		}
	} 
	public static void setResearch(){
		if (City.cities.ContainsKey (User.me.selectedCity) && User.me.uf.researching != -1 && City.cities [User.me.selectedCity].cf.lev [7] >= 0) {
			var b = UIManager.instance.Building_Slots [City.cities [User.me.selectedCity].cf.pos [7]].GetComponent<BinaPrefab> ();
	
			TimeSpan dtf = User.me.researchtime - DateTime.UtcNow;
	
			b.GelisimGrup.TxtBaslik.text = Lang.l ("bn" + (User.me.uf.researching + 200));
			b.GelisimGrup.TxtSeviye.text = (1 + User.me.uf.research[User.me.uf.researching]).ToString () + ". Seviye";
			int[] cost = I.buildingPrice((I.Research)(User.me.uf.researching+200),User.me.uf.research[User.me.uf.researching]);
			b.GelisimGrup.gameObject.GetComponent<Sayac>().Sure = (float)dtf.TotalSeconds;
			b.GelisimGrup.gameObject.GetComponent<Sayac>().MaksimumSure = I.buildingtimeforsecond (cost[0], cost[1], City.cities [User.me.selectedCity].cf.lev [3], City.cities [User.me.selectedCity].cf.lev [7]);
			b.GelisimGrup.gameObject.SetActive (true);
		}
	}
	public static void showCity(int cord){
		User.me.selectedCity = cord;
		if (UIManager.instance.MenuPrefab.KislaObjeGrubu.gameObject.activeInHierarchy) {
			UIManager.instance.MenuPrefab.askerbar (soldiersready.tip);
		}
		UIManager.instance.uiresources.et.text = City.cities [cord].cf.warehouseResources [0].ToString();
		UIManager.instance.uiresources.odun.text = City.cities [cord].cf.warehouseResources [1].ToString();
		UIManager.instance.uiresources.altin.text = City.cities [cord].cf.warehouseResources [2].ToString();

		UIManager.instance.resources_slider [0].fillAmount = (float)City.cities [cord].cf.warehouseResources [0] / I.getWareHouseCapacity (I.Resources.food, City.cities [cord].cf.lev [5]); 
		UIManager.instance.resources_slider [1].fillAmount = (float)City.cities [cord].cf.warehouseResources [1] / I.getWareHouseCapacity (I.Resources.wood, City.cities [cord].cf.lev [5]); 
		UIManager.instance.resources_slider [2].fillAmount = (float)City.cities [cord].cf.warehouseResources [2] / I.getWareHouseCapacity (I.Resources.gold, City.cities [cord].cf.lev [5]); 
		UIManager.instance.productControl ();
		for (int i = 0; i <UIManager.instance.Building_Slots.Length; i++) {
			var b = UIManager.instance.Building_Slots [i].GetComponent<BinaPrefab> ();
		
			b.GelisimGrup.gameObject.SetActive (false);
			b.GelisimGrup.gameObject.GetComponent<Sayac>().MaksimumSure=0;
			b.GelisimGrup.gameObject.GetComponent<Sayac>().Sure=0;
			b.seviye.SetActive (false);
			b.Tip = -1;
		}
		for (int i = 0; i < City.cities [cord].cf.pos.Length; i++) {
 			
			if (UIManager.instance.Building_Slots.Length > i) {  
				if (City.cities [cord].cf.pos [i] >= 0 && City.cities [cord].cf.lev [i] >= 0) {
					var b = UIManager.instance.Building_Slots [City.cities [cord].cf.pos [i]].GetComponent<BinaPrefab> ();
					b.Tip = i;
					b.seviye.SetActive (true);
					b.TxtSeviye.text = City.cities [cord].cf.lev [i].ToString();
				}
				if (City.cities [cord].cf.building==i) {
					var b = UIManager.instance.Building_Slots [City.cities [cord].cf.pos [i]].GetComponent<BinaPrefab> ();
					b.Tip = -2;
 					TimeSpan dtf = City.cities [cord].buildtime - DateTime.UtcNow;

					b.GelisimGrup.TxtBaslik.text = Lang.l ("bn" + i);
					b.GelisimGrup.TxtSeviye.text = (1 + City.cities [cord].cf.lev [i]).ToString () + ". Seviye";
					b.GelisimGrup.gameObject.GetComponent<Sayac>().Sure = (float)dtf.TotalSeconds;
					int[] cost = I.buildingPrice((I.Buildings)i,City.cities [cord].cf.lev [i]);
					b.GelisimGrup.gameObject.GetComponent<Sayac>().MaksimumSure = I.buildingtimeforsecond (cost[0], cost[1], City.cities [cord].cf.lev [3], User.me.uf.research[0]);
					b.GelisimGrup.gameObject.SetActive (true);
 				}
			}
		}
		setResearch ();
		UIManager.instance.splash.SetActive (false); 
	}
}
