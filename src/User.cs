/*
 * The static me is the user; selectedCity keys the City.cities lookups.
 */
using System;

public class User
{
	public static User me = new User ();

	public UserFull uf;
	public int selectedCity;
	public DateTime researchtime;
}
