/*
 * Runs a two-deck card game: it deals 30 cards into two decks of 15, shows each deck's top card,
 * and settles each round by the category chosen with one of six buttons. Control runs Start →
 * SetUp → PushDeckForward → StartRound, then a category handler → Compare → PlayerWins or
 * ComputerWins (or SetUp again on a tie) → PushDeckForward, until one deck's DeckTotal reaches
 * zero and a win or lose text appears. State is shared through the Player components' Deck,
 * DeckTotal and LiveCard, and through the card objects' sprites, whose names Compare and
 * StartRound parse back into an index into Cards. Two seconds after the end text starts, any key
 * loads the Menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[System.Serializable]
public class Controller : MonoBehaviour {
	/// <summary>
	/// Deck objects carrying the Player component (Deck, DeckTotal, LiveCard) for each side; SetUp
	/// also slides them to their deck locations.
	/// </summary>
	public GameObject Player1Deck;
	public GameObject Player2Deck;
	/// <summary>
	/// One card object per side that shows that side's live card; its sprite is swapped to the
	/// dealt card and to Back each round, and its sprite name is what Compare parses.
	/// </summary>
	public GameObject Player1Card;
	public GameObject Player2Card;
	/// <summary>
	/// Only the transforms of these location objects are read: their positions serve as tween
	/// targets, and Player1DeckLocation's height and scale also reset both card objects after a
	/// round.
	/// </summary>
	public GameObject Player1DeckLocation;
	public GameObject Player2DeckLocation;
	public GameObject Player1CardLocation;
	public GameObject Player2CardLocation;
	/// <summary>
	/// Only its y is read, as the height each card object restarts from on every pass of the deal
	/// animation.
	/// </summary>
	public GameObject OffScreenYLocation;
	/// <summary>
	/// Indexed by card number; SetUp deals indices 1 to 30 only, so the array needs at least 31
	/// entries, each with a Card component for the values and a SpriteRenderer for the face.
	/// </summary>
	public GameObject[] Cards;
	/// <summary>
	/// Face-down sprite put on both card objects while they travel to the winning deck.
	/// </summary>
	public Sprite Back;
	/// <summary>
	/// Compare and StartRound toggle the interactable flag on these six buttons.
	/// </summary>
	public GameObject HeightButton;
	public GameObject WeightButton;
	public GameObject StrengthButton;
	public GameObject SpeedButton;
	public GameObject TitlesButton;
	public GameObject PopularityButton;
	/// <summary>
	/// Set true by PlayerWins and false by ComputerWins.
	/// </summary>
	public bool YourTurn = true;
	/// <summary>
	/// Written by the six handlers just before Compare starts; a value matching none of Compare's
	/// cases ends the round with the buttons still disabled.
	/// </summary>
	public string CategorySelection;
	/// <summary>
	/// Count labels are written ahead of DeckTotal during the animations, so for a moment they can
	/// differ from it.
	/// </summary>
	public GameObject Player1CardTotal;
	public GameObject Player2CardTotal;
	/// <summary>
	/// Slid to the centre and blinked by Player2Wins and AIWins respectively.
	/// </summary>
	public GameObject WinText;
	public GameObject LoseText;
	/// <summary>
	/// Set by WaitAndFinish and checked by Update before leaving the scene.
	/// </summary>
	public bool Finished;
	
	/// <summary>
	/// SetUp is a coroutine because the deal is paced with waits.
	/// </summary>
	void Start(){
		StartCoroutine(SetUp());
	}
	
	/// <summary>
	/// Does nothing until Finished is set, 2 s after an end screen starts.
	/// </summary>
	void Update(){
		if (Input.anyKeyDown && Finished){
			Application.LoadLevel("Menu");
		}
	}

	/// <summary>
	/// Animates a 15-card deal, fills both Player.Deck arrays from index 1, then hands off to
	/// PushDeckForward. Compare also reruns it on a tie, which resets both decks to 15 whatever
	/// they held.
	/// </summary>
	IEnumerator SetUp() {
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(Player1Deck, iTween.Hash("position", Player1DeckLocation.transform.position, "time", 0.2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Player2Deck, iTween.Hash("position", Player2DeckLocation.transform.position, "time", 0.2f, "easetype", iTween.EaseType.linear));
		Player1CardTotal.GetComponent<Text>().text = "1";
		Player2CardTotal.GetComponent<Text>().text = "1";
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Deal").GetComponent<AudioSource>().Play();
		// Together with the initial "1", these fourteen passes count the labels up to 15 (pass x
		// shows x + 2), matching the 15 cards each deck gets below.
		for (int x=0; x < 14; x++){
			Player1Card.transform.position = new Vector3(Player1Card.transform.position.x, OffScreenYLocation.transform.position.y, Player1Card.transform.position.z);
			Player2Card.transform.position = new Vector3(Player2Card.transform.position.x, OffScreenYLocation.transform.position.y, Player2Card.transform.position.z);
			iTween.MoveTo(Player1Card, iTween.Hash("position", Player1DeckLocation.transform.position, "time", 0.1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(Player2Card, iTween.Hash("position", Player2DeckLocation.transform.position, "time", 0.1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("Deal").GetComponent<AudioSource>().Play();
			Player1CardTotal.GetComponent<Text>().text = (x+2).ToString();
			Player2CardTotal.GetComponent<Text>().text = (x+2).ToString();
		}
		
		// Each deal starts afresh, a tie's new deal too: no card is picked yet and each deck
		// will hold 15.
		for (int Unpick=1; Unpick <= 30; Unpick++){
			Cards[Unpick].GetComponent<Card>().Picked=false;
		}
		Player1Deck.GetComponent<Player>().DeckTotal = 15;
		Player2Deck.GetComponent<Player>().DeckTotal = 15;
		for (int Pick15=1; Pick15 <= 15; Pick15++){
			// An int Random.Range excludes its upper bound, so this gives 1 to 30. A card already
			// taken steps the counter back for a retry, so the loop ends only with 15 distinct
			// numbers; on average it needs about 20 passes, since the chance of a free card falls
			// from 30/30 to 16/30.
			var RandomNumber = Random.Range(1,31);
			if (Cards[RandomNumber].GetComponent<Card>().Picked==false){
				Cards[RandomNumber].GetComponent<Card>().Picked=true;
				Player2Deck.GetComponent<Player>().Deck[Pick15] = RandomNumber;
			} else {
				Pick15 = Pick15 - 1;
			}
			// Waits one frame per pass, retries included.
			yield return null;
		}

		// Player1 gets the 15 cards Player2 did not, in ascending card number, so its deck is not
		// shuffled; NextFreeSlot ends at 16.
		int NextFreeSlot=1;
		for (int Pick2=1; Pick2 <= 30; Pick2++){
			if (Cards[Pick2].GetComponent<Card>().Picked == false){
				Cards[Pick2].GetComponent<Card>().Picked=true;
				Player1Deck.GetComponent<Player>().Deck[NextFreeSlot]=Pick2;
				NextFreeSlot = NextFreeSlot+1;
			}
		}
		yield return new WaitForSeconds(1f);
		PushDeckForward();
	}
	
	/// <summary>
	/// Each of the six handlers plays the Select sound, stores its category string and starts
	/// Compare; they differ only in that string.
	/// </summary>
	public void HeightSelected(){
		GameObject.Find("Select").GetComponent<AudioSource>().Play();
		CategorySelection = "Height";
		StartCoroutine(Compare());
	}
	
	public void WeightSelected(){
		GameObject.Find("Select").GetComponent<AudioSource>().Play();
		CategorySelection = "Weight";
		StartCoroutine(Compare());
	}
	
	public void StrengthSelected(){
		GameObject.Find("Select").GetComponent<AudioSource>().Play();
		CategorySelection = "Strength";
		StartCoroutine(Compare());
	}
	
	public void SpeedSelected(){
		GameObject.Find("Select").GetComponent<AudioSource>().Play();
		CategorySelection = "Speed";
		StartCoroutine(Compare());
	}
	
	public void TitlesSelected(){
		GameObject.Find("Select").GetComponent<AudioSource>().Play();
		CategorySelection = "Titles";
		StartCoroutine(Compare());
	}

	public void PopularitySelected(){
		GameObject.Find("Select").GetComponent<AudioSource>().Play();
		CategorySelection = "Popularity";
		StartCoroutine(Compare());
	}
	
	/// <summary>
	/// Settles one round by comparing one Card field of the two shown cards. If Player1's card has
	/// the higher value, PlayerWins starts; if lower, ComputerWins starts; if equal, SetUp starts a
	/// full new deal.
	/// </summary>
	IEnumerator Compare(){
// Disabled buttons can't be clicked again while the round plays out; the next StartRound sets them
// again.
GameObject [] buttons = {HeightButton, WeightButton, StrengthButton, SpeedButton, TitlesButton, PopularityButton};
foreach (var button in buttons) 
{
	button.GetComponent<Button>().interactable = false;
}

var Player1SpriteName = Player1Card.GetComponent<SpriteRenderer>().sprite.name;
// Strips the underscore before each run of digits, then Remove drops the last character, and what
// is left must be all digits or Convert.ToInt32 throws. For example, 7_1 becomes 71 and then 7.
// The result indexes Cards, so it relies on each Cards entry's sprite name yielding its own index,
// since PushDeckForward copies those sprites onto the card objects.
var result1 = System.Text.RegularExpressions.Regex.Replace(Player1SpriteName, @"_(\d+)", @"$1");
result1 = result1.Remove(result1.Length-1);
var Player1CardNumber = System.Convert.ToInt32(result1);

var Player2SpriteName = Player2Card.GetComponent<SpriteRenderer>().sprite.name;
var result2 = System.Text.RegularExpressions.Regex.Replace(Player2SpriteName, @"_(\d+)", @"$1");
result2 = result2.Remove(result2.Length-1);
var Player2CardNumber = System.Convert.ToInt32(result2);

		// The six cases differ only in which Card field they compare.
		switch(CategorySelection){
			case "Height":
				if (Cards[Player1CardNumber].GetComponent<Card>().HeightNumber>Cards[Player2CardNumber].GetComponent<Card>().HeightNumber){
					StartCoroutine(PlayerWins());
				}
				else if (Cards[Player1CardNumber].GetComponent<Card>().HeightNumber<Cards[Player2CardNumber].GetComponent<Card>().HeightNumber){
					StartCoroutine(ComputerWins());
				} else {
					// A tie redeals all 30 cards instead of keeping the current decks.
					StartCoroutine(SetUp());
				}
			break;
			case "Weight":
				if (Cards[Player1CardNumber].GetComponent<Card>().WeightNumber>Cards[Player2CardNumber].GetComponent<Card>().WeightNumber){
					StartCoroutine(PlayerWins());
				}
				else if (Cards[Player1CardNumber].GetComponent<Card>().WeightNumber<Cards[Player2CardNumber].GetComponent<Card>().WeightNumber){
					StartCoroutine(ComputerWins());
				} else {
					StartCoroutine(SetUp());
				}
			break;
			case "Strength":
				if (Cards[Player1CardNumber].GetComponent<Card>().StrengthNumber>Cards[Player2CardNumber].GetComponent<Card>().StrengthNumber){
					StartCoroutine(PlayerWins());
				}
				else if (Cards[Player1CardNumber].GetComponent<Card>().StrengthNumber<Cards[Player2CardNumber].GetComponent<Card>().StrengthNumber){
					StartCoroutine(ComputerWins());
				} else {
					StartCoroutine(SetUp());
				}
			break;
			case "Speed":
				if (Cards[Player1CardNumber].GetComponent<Card>().SpeedNumber>Cards[Player2CardNumber].GetComponent<Card>().SpeedNumber){
					StartCoroutine(PlayerWins());
				}
				else if (Cards[Player1CardNumber].GetComponent<Card>().SpeedNumber<Cards[Player2CardNumber].GetComponent<Card>().SpeedNumber){
					StartCoroutine(ComputerWins());
				} else {
					StartCoroutine(SetUp());
				}
			break;
			case "Titles":
				if (Cards[Player1CardNumber].GetComponent<Card>().WorldTitles>Cards[Player2CardNumber].GetComponent<Card>().WorldTitles){
					StartCoroutine(PlayerWins());
				}
				else if (Cards[Player1CardNumber].GetComponent<Card>().WorldTitles<Cards[Player2CardNumber].GetComponent<Card>().WorldTitles){
					StartCoroutine(ComputerWins());
				} else {
					StartCoroutine(SetUp());
				}
			break;
			case "Popularity":
				if (Cards[Player1CardNumber].GetComponent<Card>().Followers>Cards[Player2CardNumber].GetComponent<Card>().Followers){
					StartCoroutine(PlayerWins());
				}
				else if (Cards[Player1CardNumber].GetComponent<Card>().Followers<Cards[Player2CardNumber].GetComponent<Card>().Followers){
					StartCoroutine(ComputerWins());
				} else {
					StartCoroutine(SetUp());
				}
			break;
		}
		yield break;
	}

	/// <summary>
	/// Runs when Player1's card had the lower value: both cards slide to x = -8, come back face
	/// down and go into Player1's deck, which gains one card while Player2's loses one.
	/// </summary>
	IEnumerator ComputerWins(){
		YourTurn = false;
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(Player1Card, iTween.Hash("position", new Vector3(-8, Player1Card.transform.position.y, Player1Card.transform.position.z), "time", 0.75f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Player2Card, iTween.Hash("position", new Vector3(-8, Player1Card.transform.position.y, Player1Card.transform.position.z), "time", 0.75f, "easetype", iTween.EaseType.linear));
		// Both labels drop by one as the cards leave; the label of the deck that takes the cards
		// is raised to DeckTotal + 1 once they arrive.
		Player1CardTotal.GetComponent<Text>().text = (Player1Deck.GetComponent<Player>().DeckTotal-1).ToString();
		Player2CardTotal.GetComponent<Text>().text = (Player2Deck.GetComponent<Player>().DeckTotal-1).ToString();
		yield return new WaitForSeconds(0.75f);
		// The cards return face down, lined up at Player1DeckLocation's height and scale, before
		// sliding into the deck.
		Player1Card.GetComponent<SpriteRenderer>().sprite = Back;
		Player2Card.GetComponent<SpriteRenderer>().sprite = Back;
		Player1Card.transform.position = new Vector3(Player1Card.transform.position.x, Player1DeckLocation.transform.position.y, Player1Card.transform.position.z);
		Player1Card.transform.localScale = Player1DeckLocation.transform.localScale;
		Player2Card.transform.position = new Vector3(Player2Card.transform.position.x, Player1DeckLocation.transform.position.y, Player2Card.transform.position.z);
		Player2Card.transform.localScale = Player1DeckLocation.transform.localScale;
		// During the slide Player1Card draws above Player2Card; Player2Card's shorter 0.5 s tween
		// lands first, so Player1Card ends on top. Both orders are then raised to 10 and 9.
		Player1Card.GetComponent<Renderer>().sortingOrder = 1;
		Player2Card.GetComponent<Renderer>().sortingOrder = 0;
		iTween.MoveTo(Player1Card, iTween.Hash("position", Player1DeckLocation.transform.position, "time", 0.75f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Player2Card, iTween.Hash("position", Player1DeckLocation.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.8f);
		Player1CardTotal.GetComponent<Text>().text = (Player1Deck.GetComponent<Player>().DeckTotal+1).ToString();
		Player1Card.GetComponent<Renderer>().sortingOrder = 10;
		Player2Card.GetComponent<Renderer>().sortingOrder = 9;
		// From 15 each, this gives Player1 16 and Player2 14.
		Player1Deck.GetComponent<Player>().DeckTotal = Player1Deck.GetComponent<Player>().DeckTotal + 1;
		Player2Deck.GetComponent<Player>().DeckTotal = Player2Deck.GetComponent<Player>().DeckTotal - 1;
		// The losing side's card object goes back to its own deck only if that deck still has
		// cards; at zero it stays where it landed.
		if (Player2Deck.GetComponent<Player>().DeckTotal > 0){
			Player2Card.transform.position = Player2DeckLocation.transform.position;
		}
		// After PushDeckForward the taker's remaining cards fill Deck[1] up to the old total minus
		// one, so the next free slots are the new DeckTotal - 1 and DeckTotal. From 15, the 14
		// remaining sit in 1 to 14, and Player1's live card goes to 15 and Player2's to 16.
		Player1Deck.GetComponent<Player>().Deck[Player1Deck.GetComponent<Player>().DeckTotal-1]=Player1Deck.GetComponent<Player>().LiveCard;
		Player1Deck.GetComponent<Player>().Deck[Player1Deck.GetComponent<Player>().DeckTotal]=Player2Deck.GetComponent<Player>().LiveCard;
		// An empty Player1 deck ends with the win text, an empty Player2 deck with the lose text;
		// otherwise the next round starts.
		if (Player1Deck.GetComponent<Player>().DeckTotal == 0){
			StartCoroutine(Player2Wins());
		} else if (Player2Deck.GetComponent<Player>().DeckTotal == 0){
			StartCoroutine(AIWins());
		} else {
			PushDeckForward();
		}
	}
	
	/// <summary>
	/// Mirror of ComputerWins for a higher Player1 value: the cards slide to x = 8 and both go to
	/// the back of Player2's deck, so Player1 loses one card and Player2 gains one. Unlike
	/// ComputerWins, it waits another 0.75 s before checking for an empty deck.
	/// </summary>
	IEnumerator PlayerWins(){
		YourTurn = true;
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(Player1Card, iTween.Hash("position", new Vector3(8, Player1Card.transform.position.y, Player1Card.transform.position.z), "time", 0.75f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Player2Card, iTween.Hash("position", new Vector3(8, Player1Card.transform.position.y, Player1Card.transform.position.z), "time", 0.75f, "easetype", iTween.EaseType.linear));
		Player1CardTotal.GetComponent<Text>().text = (Player1Deck.GetComponent<Player>().DeckTotal-1).ToString();
		Player2CardTotal.GetComponent<Text>().text = (Player2Deck.GetComponent<Player>().DeckTotal-1).ToString();
		yield return new WaitForSeconds(0.75f);
		Player1Card.GetComponent<SpriteRenderer>().sprite = Back;
		Player2Card.GetComponent<SpriteRenderer>().sprite = Back;
		Player1Card.transform.position = new Vector3(Player1Card.transform.position.x, Player1DeckLocation.transform.position.y, Player1Card.transform.position.z);
		Player1Card.transform.localScale = Player1DeckLocation.transform.localScale;
		Player2Card.transform.position = new Vector3(Player2Card.transform.position.x, Player1DeckLocation.transform.position.y, Player2Card.transform.position.z);
		Player2Card.transform.localScale = Player1DeckLocation.transform.localScale;
		Player1Card.GetComponent<Renderer>().sortingOrder = 1;
		Player2Card.GetComponent<Renderer>().sortingOrder = 0;
		iTween.MoveTo(Player1Card, iTween.Hash("position", Player2DeckLocation.transform.position, "time", 0.75f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Player2Card, iTween.Hash("position", Player2DeckLocation.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.8f);
		Player2CardTotal.GetComponent<Text>().text = (Player2Deck.GetComponent<Player>().DeckTotal+1).ToString();
		Player1Card.GetComponent<Renderer>().sortingOrder = 10;
		Player2Card.GetComponent<Renderer>().sortingOrder = 9;
		Player1Deck.GetComponent<Player>().DeckTotal = Player1Deck.GetComponent<Player>().DeckTotal - 1;
		Player2Deck.GetComponent<Player>().DeckTotal = Player2Deck.GetComponent<Player>().DeckTotal + 1;
		if (Player1Deck.GetComponent<Player>().DeckTotal > 0){
			Player1Card.transform.position = Player1DeckLocation.transform.position; 
		}
		// Same slot rule as in ComputerWins: from 15 each, Player2 reaches 16, and Player1's live
		// card goes to Deck[15] and Player2's to Deck[16].
		Player2Deck.GetComponent<Player>().Deck[Player2Deck.GetComponent<Player>().DeckTotal-1]=Player1Deck.GetComponent<Player>().LiveCard;
		Player2Deck.GetComponent<Player>().Deck[Player2Deck.GetComponent<Player>().DeckTotal]=Player2Deck.GetComponent<Player>().LiveCard;
		yield return new WaitForSeconds(0.75f);
		if (Player1Deck.GetComponent<Player>().DeckTotal == 0){
			StartCoroutine(Player2Wins());
		} else if (Player2Deck.GetComponent<Player>().DeckTotal == 0){
			StartCoroutine(AIWins());
		} else {
			PushDeckForward();
		}
	}
	
	/// <summary>
	/// Shown when Player1's deck is empty: WinText eases to (0, 0) over 1 s and then blinks every
	/// 0.8 s. The loop never exits on its own; Update's load of the Menu scene, allowed after 2 s,
	/// is the way out of this screen.
	/// </summary>
	IEnumerator Player2Wins(){
		iTween.MoveTo(WinText, iTween.Hash("position", new Vector3(0, 0, WinText.transform.position.z), "time", 1, "easetype", iTween.EaseType.easeInOutSine));
		StartCoroutine(WaitAndFinish());
		yield return new WaitForSeconds(1f);
		while(true){
			WinText.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.8f);
			WinText.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.8f);
		}		
	}
	
	/// <summary>
	/// Same as Player2Wins for an empty Player2 deck, using LoseText; its target z is read from
	/// WinText.
	/// </summary>
	IEnumerator AIWins(){
		iTween.MoveTo(LoseText, iTween.Hash("position", new Vector3(0, 0, WinText.transform.position.z), "time", 1, "easetype", iTween.EaseType.easeInOutSine));
		StartCoroutine(WaitAndFinish());
		yield return new WaitForSeconds(1f);
		while(true){
			LoseText.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.8f);
			LoseText.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.8f);
		}		
	}
	
	/// <summary>
	/// Keeps key presses from leaving the end screen for 2 s after it starts.
	/// </summary>
	IEnumerator WaitAndFinish(){
		yield return new WaitForSeconds(2f);
		Finished = true;
	}

	/// <summary>
	/// Takes Deck[1] of each side as LiveCard and puts that card's sprite on the card object, then
	/// shifts Deck[k] to Deck[k-1] for k from 2 to 31. DeckTotal is not changed, so it still counts
	/// the live card. The loop reads index 31, so each Player.Deck needs at least 32 elements.
	/// </summary>
	public void PushDeckForward(){
		Player1Deck.GetComponent<Player>().LiveCard = Player1Deck.GetComponent<Player>().Deck[1];
		Player1Card.GetComponent<SpriteRenderer>().sprite = Cards[Player1Deck.GetComponent<Player>().LiveCard].GetComponent<SpriteRenderer>().sprite;
		Player1Deck.GetComponent<Player>().Deck[1] = 0;
		Player2Deck.GetComponent<Player>().LiveCard = Player2Deck.GetComponent<Player>().Deck[1];
		Player2Card.GetComponent<SpriteRenderer>().sprite = Cards[Player2Deck.GetComponent<Player>().LiveCard].GetComponent<SpriteRenderer>().sprite;
		Player2Deck.GetComponent<Player>().Deck[1] = 0;
		for (int PushForward = 2; PushForward <=31; PushForward++){
			Player1Deck.GetComponent<Player>().Deck[PushForward-1] = Player1Deck.GetComponent<Player>().Deck[PushForward];
			Player2Deck.GetComponent<Player>().Deck[PushForward-1] = Player2Deck.GetComponent<Player>().Deck[PushForward];
		}
		// StartRound must come after the sprite change, since it reads the new card numbers from
		// the sprites.
		StartCoroutine(StartRound());
	}
	
	/// <summary>
	/// Decides which category buttons the coming round offers, based on both live cards' values,
	/// which it parses from the sprite names as Compare does. Each branch sets all six buttons, and
	/// every branch but one enables exactly one.
	/// </summary>
	IEnumerator StartRound(){
GameObject [] buttons = {HeightButton, WeightButton, StrengthButton, SpeedButton, TitlesButton, PopularityButton};
foreach (var button in buttons) 
{
	button.GetComponent<Button>().interactable = false;
}
// Same parsing and the same sprite naming rule as in Compare.
var Player1SpriteName = Player1Card.GetComponent<SpriteRenderer>().sprite.name;
var result1 = System.Text.RegularExpressions.Regex.Replace(Player1SpriteName, @"_(\d+)", @"$1");
result1 = result1.Remove(result1.Length-1);
var Player1CardNumber = System.Convert.ToInt32(result1);

var Player2SpriteName = Player2Card.GetComponent<SpriteRenderer>().sprite.name;
var result2 = System.Text.RegularExpressions.Regex.Replace(Player2SpriteName, @"_(\d+)", @"$1");
result2 = result2.Remove(result2.Length-1);
var Player2CardNumber = System.Convert.ToInt32(result2);

if (Cards[Player1CardNumber].GetComponent<Card>().StrengthNumber>Cards[Player2CardNumber].GetComponent<Card>().StrengthNumber){
	// Player1 has the higher strength here. If Player1 is also taller and has over 6 titles, over
	// 6 speed and over 1000 followers, and Player2 has height under 170, weight under 55 and no
	// titles, every button but Strength is enabled; otherwise only Strength is.
	if (Cards[Player1CardNumber].GetComponent<Card>().HeightNumber>Cards[Player2CardNumber].GetComponent<Card>().HeightNumber &&
	Cards[Player1CardNumber].GetComponent<Card>().WorldTitles>6 && Cards[Player1CardNumber].GetComponent<Card>().SpeedNumber>6 
	&& Cards[Player1CardNumber].GetComponent<Card>().Followers>1000 && Cards[Player2CardNumber].GetComponent<Card>().HeightNumber<170 && 
	Cards[Player2CardNumber].GetComponent<Card>().WeightNumber<55 && Cards[Player2CardNumber].GetComponent<Card>().WorldTitles<1){
		HeightButton.GetComponent<Button>().interactable = true;
		WeightButton.GetComponent<Button>().interactable = true;
		StrengthButton.GetComponent<Button>().interactable = false;
		SpeedButton.GetComponent<Button>().interactable = true;
		TitlesButton.GetComponent<Button>().interactable = true;
		PopularityButton.GetComponent<Button>().interactable = true;	
	}	else {
		HeightButton.GetComponent<Button>().interactable = false;
		WeightButton.GetComponent<Button>().interactable = false;
		StrengthButton.GetComponent<Button>().interactable = true;
		SpeedButton.GetComponent<Button>().interactable = false;
		TitlesButton.GetComponent<Button>().interactable = false;
		PopularityButton.GetComponent<Button>().interactable = false;
	}
} else if (Cards[Player1CardNumber].GetComponent<Card>().HeightNumber>Cards[Player2CardNumber].GetComponent<Card>().HeightNumber &&
Cards[Player1CardNumber].GetComponent<Card>().WorldTitles>6 && Cards[Player1CardNumber].GetComponent<Card>().SpeedNumber>6 
&& Cards[Player1CardNumber].GetComponent<Card>().Followers>1000 && Cards[Player2CardNumber].GetComponent<Card>().HeightNumber<170 && 
Cards[Player2CardNumber].GetComponent<Card>().WeightNumber<55 && Cards[Player2CardNumber].GetComponent<Card>().WorldTitles<1){
	// Player1's strength is not higher here, but the same long condition holds; only Strength is
	// enabled.
	HeightButton.GetComponent<Button>().interactable = false;
	WeightButton.GetComponent<Button>().interactable = false;
	StrengthButton.GetComponent<Button>().interactable = true;
	SpeedButton.GetComponent<Button>().interactable = false;
	TitlesButton.GetComponent<Button>().interactable = false;
	PopularityButton.GetComponent<Button>().interactable = false;
} else if (Cards[Player1CardNumber].GetComponent<Card>().HeightNumber<Cards[Player2CardNumber].GetComponent<Card>().HeightNumber &&
Cards[Player1CardNumber].GetComponent<Card>().WeightNumber>70 && Cards[Player2CardNumber].GetComponent<Card>().StrengthNumber<7
&& Cards[Player2CardNumber].GetComponent<Card>().SpeedNumber>5){
	// Player1 is shorter and weighs over 70, while Player2 has strength under 7 and speed over 5:
	// only Weight is enabled.
	HeightButton.GetComponent<Button>().interactable = false;
	WeightButton.GetComponent<Button>().interactable = true;
	StrengthButton.GetComponent<Button>().interactable = false;
	SpeedButton.GetComponent<Button>().interactable = false;
	TitlesButton.GetComponent<Button>().interactable = false;
	PopularityButton.GetComponent<Button>().interactable = false;
} else if (Cards[Player1CardNumber].GetComponent<Card>().StrengthNumber>8 &&
Cards[Player1CardNumber].GetComponent<Card>().Followers<3000){
	// Player1 has strength over 8 and under 3000 followers: only Strength is enabled, whatever
	// Player2's card holds.
	HeightButton.GetComponent<Button>().interactable = false;
	WeightButton.GetComponent<Button>().interactable = false;
	StrengthButton.GetComponent<Button>().interactable = true;
	SpeedButton.GetComponent<Button>().interactable = false;
	TitlesButton.GetComponent<Button>().interactable = false;
	PopularityButton.GetComponent<Button>().interactable = false;
} else if (Cards[Player1CardNumber].GetComponent<Card>().SpeedNumber>7.5 &&
Cards[Player2CardNumber].GetComponent<Card>().SpeedNumber<7.5){
	// Player1's speed is over 7.5 and Player2's under 7.5: only Speed is enabled. A value of
	// exactly 7.5 on either side fails this test.
	HeightButton.GetComponent<Button>().interactable = false;
	WeightButton.GetComponent<Button>().interactable = false;
	StrengthButton.GetComponent<Button>().interactable = false;
	SpeedButton.GetComponent<Button>().interactable = true;
	TitlesButton.GetComponent<Button>().interactable = false;
	PopularityButton.GetComponent<Button>().interactable = false;
} else {
	// No rule matched: an int Range of 1 to 7 gives 1 to 6, one value per case, so each button has
	// an equal chance of being the only one enabled.
	int RandomCategory = Random.Range(1,7);
	switch(RandomCategory){
		case 1: 
			HeightButton.GetComponent<Button>().interactable = true;
			WeightButton.GetComponent<Button>().interactable = false;
			StrengthButton.GetComponent<Button>().interactable = false;
			SpeedButton.GetComponent<Button>().interactable = false;
			TitlesButton.GetComponent<Button>().interactable = false;
			PopularityButton.GetComponent<Button>().interactable = false;
			break;
		case 2:
			HeightButton.GetComponent<Button>().interactable = false;
			WeightButton.GetComponent<Button>().interactable = true;
			StrengthButton.GetComponent<Button>().interactable = false;
			SpeedButton.GetComponent<Button>().interactable = false;
			TitlesButton.GetComponent<Button>().interactable = false;
			PopularityButton.GetComponent<Button>().interactable = false;
			break;
		case 3:
			HeightButton.GetComponent<Button>().interactable = false;
			WeightButton.GetComponent<Button>().interactable = false;
			StrengthButton.GetComponent<Button>().interactable = true;
			SpeedButton.GetComponent<Button>().interactable = false;
			TitlesButton.GetComponent<Button>().interactable = false;
			PopularityButton.GetComponent<Button>().interactable = false;
			break;
		case 4:
			HeightButton.GetComponent<Button>().interactable = false;
			WeightButton.GetComponent<Button>().interactable = false;
			StrengthButton.GetComponent<Button>().interactable = false;
			SpeedButton.GetComponent<Button>().interactable = true;
			TitlesButton.GetComponent<Button>().interactable = false;
			PopularityButton.GetComponent<Button>().interactable = false;
			break;
		case 5:
			HeightButton.GetComponent<Button>().interactable = false;
			WeightButton.GetComponent<Button>().interactable = false;
			StrengthButton.GetComponent<Button>().interactable = false;
			SpeedButton.GetComponent<Button>().interactable = false;
			TitlesButton.GetComponent<Button>().interactable = true;
			PopularityButton.GetComponent<Button>().interactable = false;
			break;
		case 6:
			HeightButton.GetComponent<Button>().interactable = false;
			WeightButton.GetComponent<Button>().interactable = false;
			StrengthButton.GetComponent<Button>().interactable = false;
			SpeedButton.GetComponent<Button>().interactable = false;
			TitlesButton.GetComponent<Button>().interactable = false;
			PopularityButton.GetComponent<Button>().interactable = true;
			break;
	}
}
		yield break;
	}
}
