using UnityEngine;

/// <summary>
/// One card of the 24-card deck. cardTypeNumber is the suit: 1 diamonds, 2 clubs, 3 hearts, 4
/// spades. _cardnumber runs 9 to 14 (11 J, 12 Q, 13 K, 14 A); the bowers become 16 and 15.
/// cardSprite is the face.
/// </summary>
public class Card : MonoBehaviour
{
	public int cardTypeNumber;
	public int _cardnumber;
	public Sprite cardSprite;
}
