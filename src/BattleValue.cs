/*
 * Lists the states a group can have; Harekatlar labels each through Lang.
 */
namespace Lobi
{
	public class BattleValue
	{
		public enum GroupStatus { standing, yagmala, yagmadandonuyo, nakliye, nakliyedon, isgalegit, konuslanmadurumunda, somurgelestirme }
	}
}
