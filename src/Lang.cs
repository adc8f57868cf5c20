/*
 * Turns text keys into the game's Turkish strings from a fixed table, and gives back the key
 * itself when the table lacks it, so a missing entry shows on screen as its raw key.
 */
using System.Collections.Generic;

public class Lang
{
	static readonly Dictionary<string, string> metinler = new Dictionary<string, string> {
		{ "bn0", "Çiftlik" }, { "bn1", "Kereste Ocağı" }, { "bn2", "Altın Madeni" }, { "bn3", "Saray" }, { "bn4", "Sur" }, { "bn5", "Depo" },
		{ "bn6", "Kışla" }, { "bn7", "Akademi" }, { "bn8", "Pazar" }, { "bn9", "Elçilik" }, { "bn10", "Atölye" },
		{ "bs0", "Yiyecek üretir." }, { "bs1", "Odun üretir." }, { "bs2", "Altın üretir." }, { "bs3", "Şehrin yönetim merkezi." },
		{ "bs4", "Şehri saldırılara karşı korur." }, { "bs5", "Kaynakları saklar." }, { "bs6", "Asker yetiştirir." }, { "bs7", "Araştırma yapar." },
		{ "bs8", "Kaynak alıp satar." }, { "bs9", "İttifak işlerini yürütür." }, { "bs10", "Kuşatma aletleri üretir." },
		{ "bn100", "Mızraklı" }, { "bn101", "Kılıçlı" }, { "bn102", "Baltacı" }, { "bn103", "Okçu" }, { "bn104", "Arbaletçi" }, { "bn105", "Keşifçi" },
		{ "bn106", "Hafif Süvari" }, { "bn107", "Ağır Süvari" }, { "bn108", "Atlı Okçu" }, { "bn109", "Şövalye" }, { "bn110", "Koçbaşı" },
		{ "bn111", "Mancınık" }, { "bn112", "Trebuchet" }, { "bn113", "Göçmen" }, { "bn114", "Casus" }, { "bn115", "Kahraman" }, { "bn116", "Tüccar" },
		{ "bn200", "İnşaat" }, { "bn201", "Tarım" }, { "bn202", "Ormancılık" }, { "bn203", "Madencilik" }, { "bn204", "Silah Yapımı" },
		{ "h4", "Harekatlar" }, { "h9", "Mesaj Yaz" }, { "h31", "Araştırma" }, { "h32", "İnşaat" }, { "h33", "Bina" }, { "go", "Git" },
		{ "yagmala", "Yağma" }, { "yagmadandonuyo", "Yağmadan dönüyor" }, { "nakliye", "Nakliye" }, { "nakliyedon", "Nakliyeden dönüyor" },
		{ "isgalegit", "İşgal" }, { "konuslanmadurumunda", "Konuşlanmış" }, { "somurgelestirme", "Sömürgeleştirme" }, { "tur", "Tur" },
		{ "error1", "Yeterli kaynak yok." }, { "error2", "Gereksinimler karşılanmadı." }, { "error3", "Zaten bir inşaat sürüyor." },
		{ "error4", "Yeterli asker yok." }, { "error5", "Oturum geçersiz." }
	};

	/// <summary>
	/// The Turkish text of that key, or the key itself when there is none.
	/// </summary>
	public static string l (string key)
	{
		string metin;
		// TryGetValue avoids a KeyNotFoundException, so l("standing") returns "standing" because
		// that status has no entry; a null key still throws ArgumentNullException.
		return metinler.TryGetValue (key, out metin) ? metin : key;
	}
}
