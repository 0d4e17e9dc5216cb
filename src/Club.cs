/*
 * Describes a club as a set of enum picks: a home city, two name words, three colours and a crest;
 * the Serializable attribute lets Unity serialize these public fields.
 */
using UnityEngine;

[System.Serializable]
public class Club {

	public enum ClubCrest { Lion, Chevron, Stripes, BatBall, BatBall2, V, Star };
	public enum ClubName { Fire, Warriors, Sharks, United, City, Sparks, Thunder, Speed, Stars, CC, Club, Team, Sports };
	public enum ClubColor { Black, Grey, Orange, Red, Yellow, Green, Blue, Purple, Cyan, Gold, White };
	public enum ClubCity { Sydney, Brisbane, Melbourne, Perth, Adelaide, Canberra, Darwin, Chennai, Mumbai, Delhi, Kolkata, Pune, Chandigarh, Bengaluru, Hyderabad };

	public ClubCity city;
	/// <summary>
	/// Both names draw from the same ClubName list, and nothing here stops them being equal.
	/// </summary>
	public ClubName name1, name2;
	public ClubColor color1, color2, color3;
	public ClubCrest crest;
}
