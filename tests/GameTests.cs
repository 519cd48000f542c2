using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	// Height, Weight, Strength, Speed, Titles, Popularity: against each other, these meet none of
	// StartRound's rules.
	static readonly int[] Plain = { 180, 60, 5, 5, 3, 5000 };
	static readonly int[] High = { 200, 160, 10, 10, 16, 10000 };
	static readonly int[] Low = { 150, 50, 1, 1, 0, 0 };

	static void Until(Func<bool> condition){
		for (int frame = 0; !condition(); frame++){
			Assert.True(frame < 10000, "the game stopped moving on");
			Engine.Frame();
		}
	}

	static Table Dealt(){
		var table = new Table(Enumerable.Repeat(Plain, 30).ToArray());
		Until(() => table.Pressable().Length > 0);
		return table;
	}

	static Player Deck(GameObject deck) => deck.GetComponent<Player>();

	static string Counter(GameObject total) => total.GetComponent<Text>().text;

	static void SetStats(Table table, int number, int[] stats){
		Table.SetStats(table.Controller.Cards[number].GetComponent<Card>(), stats);
	}

	// Gives the two face-up cards these stats, presses the first category offered and plays on to
	// the next prompt.
	static void PlayRound(Table table, int[] player1, int[] player2){
		var controller = table.Controller;
		SetStats(table, Deck(controller.Player1Deck).LiveCard, player1);
		SetStats(table, Deck(controller.Player2Deck).LiveCard, player2);
		Assert.True(table.Press(table.Pressable()[0]));
		Until(() => table.Pressable().Length > 0);
	}

	static void AssertFaceUp(Controller controller){
		Assert.Same(controller.Cards[Deck(controller.Player1Deck).LiveCard].GetComponent<SpriteRenderer>().sprite, controller.Player1Card.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(controller.Cards[Deck(controller.Player2Deck).LiveCard].GetComponent<SpriteRenderer>().sprite, controller.Player2Card.GetComponent<SpriteRenderer>().sprite);
	}

	static void AssertDeal(Controller controller){
		var held1 = Deck(controller.Player1Deck).Deck.Skip(1).Take(14).Append(Deck(controller.Player1Deck).LiveCard).ToArray();
		var held2 = Deck(controller.Player2Deck).Deck.Skip(1).Take(14).Append(Deck(controller.Player2Deck).LiveCard).ToArray();
		Assert.Equal(15, held1.Distinct().Count());
		Assert.Equal(15, held2.Distinct().Count());
		Assert.Equal(Enumerable.Range(1, 30), held1.Concat(held2).OrderBy(number => number));
		Assert.Equal(15, Deck(controller.Player1Deck).DeckTotal);
		Assert.Equal(15, Deck(controller.Player2Deck).DeckTotal);
		Assert.Equal("15", Counter(controller.Player1CardTotal));
		Assert.Equal("15", Counter(controller.Player2CardTotal));
		AssertFaceUp(controller);
	}

	[Fact]
	public void DealSplitsTheCardsIntoTwoDecksOf15AndTurnsTheLiveCardsFaceUp(){
		AssertDeal(Dealt().Controller);
	}

	[Fact]
	public void ThePickedCategoryDecidesWhichDeckTakesBothCards(){
		var table = Dealt();
		var controller = table.Controller;
		var player1 = Deck(controller.Player1Deck);
		var player2 = Deck(controller.Player2Deck);

		// Player1Card higher: PlayerWins puts both live cards at the bottom of Player2Deck.
		var live = new[] { player1.LiveCard, player2.LiveCard };
		PlayRound(table, High, Low);
		Assert.Equal((14, 16), (player1.DeckTotal, player2.DeckTotal));
		Assert.Equal(("14", "16"), (Counter(controller.Player1CardTotal), Counter(controller.Player2CardTotal)));
		Assert.Equal(live, new[] { player2.Deck[player2.DeckTotal - 2], player2.Deck[player2.DeckTotal - 1] });

		// Player1Card lower: ComputerWins puts them at the bottom of Player1Deck.
		live = new[] { player1.LiveCard, player2.LiveCard };
		PlayRound(table, Low, High);
		Assert.Equal((15, 15), (player1.DeckTotal, player2.DeckTotal));
		Assert.Equal(("15", "15"), (Counter(controller.Player1CardTotal), Counter(controller.Player2CardTotal)));
		Assert.Equal(live, new[] { player1.Deck[player1.DeckTotal - 2], player1.Deck[player1.DeckTotal - 1] });

		// Each handler compares its own stat: Player1Card is higher on that one alone.
		Action[] handlers = { controller.HeightSelected, controller.WeightSelected, controller.StrengthSelected, controller.SpeedSelected, controller.TitlesSelected, controller.PopularitySelected };
		for (int stat = 0; stat < 6; stat++){
			SetStats(table, player1.LiveCard, Low.Select((value, i) => i == stat ? High[i] : value).ToArray());
			SetStats(table, player2.LiveCard, High.Select((value, i) => i == stat ? Low[i] : value).ToArray());
			int before = player2.DeckTotal;
			handlers[stat]();
			Until(() => table.Pressable().Length > 0);
			Assert.Equal(before + 1, player2.DeckTotal);
		}
	}

	[Fact]
	public void ATieDealsAgainAndStartsANewRound(){
		var table = Dealt();
		PlayRound(table, High, Low);
		PlayRound(table, Plain, Plain);
		AssertDeal(table.Controller);
	}

	[Fact]
	public void LosingTheLastCardShowsTheResultAndAKeyThenLoadsTheMenu(){
		foreach (bool player1Empties in new[] { true, false }){
			var table = Dealt();
			var controller = table.Controller;
			var shown = player1Empties ? controller.WinText : controller.LoseText;
			var hidden = player1Empties ? controller.LoseText : controller.WinText;
			Deck(player1Empties ? controller.Player1Deck : controller.Player2Deck).DeckTotal = 1;
			SetStats(table, Deck(controller.Player1Deck).LiveCard, player1Empties ? High : Low);
			SetStats(table, Deck(controller.Player2Deck).LiveCard, player1Empties ? Low : High);
			table.Press(table.Pressable()[0]);
			Until(() => shown.transform.position.y == 0);

			Input.anyKeyDown = true;
			Engine.Frame();
			Assert.Null(Application.loadedLevelName);

			Until(() => controller.Finished);
			Assert.Equal((0f, 0f), (shown.transform.position.x, shown.transform.position.y));
			Assert.NotEqual(0f, hidden.transform.position.y);
			Input.anyKeyDown = true;
			Engine.Frame();
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TheBackdropScrollsLeftAndWrapsPastMinus10(){
		var table = new Table(Enumerable.Repeat(Plain, 30).ToArray());
		var backdrop = table.Backdrop.transform;
		float speed = table.Backdrop.Speed;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(-2 * speed, backdrop.position.x, 4);

		backdrop.position = new Vector3(-9.99f, 0, 0);
		Engine.Frame();
		Assert.Equal(-9.99f - speed, backdrop.position.x, 4);
		// Past -10 it jumps back to 10 and moves on in the same frame.
		Engine.Frame();
		Assert.Equal(10 - speed, backdrop.position.x, 4);
	}

	[Fact]
	public void StartRoundOffersTheCategoriesItsRulesPick(){
		var table = Dealt();
		var controller = table.Controller;
		void Offers(int[] player1, int[] player2, params string[] offered){
			SetStats(table, Deck(controller.Player1Deck).Deck[1], player1);
			SetStats(table, Deck(controller.Player2Deck).Deck[1], player2);
			controller.PushDeckForward();
			if (offered.Length == 0){
				Assert.Single(table.Pressable());
			} else {
				Assert.Equal(offered, table.Pressable());
			}
		}
		// Player2Card slower than 7.5, so a pair that misses its rule falls through to Speed.
		int[] slower = { 180, 60, 5, 7, 3, 5000 };
		// Player1Card stronger: Strength alone, or all but Strength with the tall, titled, fast
		// and popular test against a short, light, untitled card.
		Offers(new[] { 180, 60, 6, 8, 3, 5000 }, slower, "Strength");
		Offers(new[] { 200, 60, 6, 7, 7, 2000 }, new[] { 160, 50, 5, 5, 0, 5000 }, "Height", "Weight", "Speed", "Titles", "Popularity");
		// Not stronger, but that test: Strength alone.
		Offers(new[] { 200, 60, 5, 8, 7, 2000 }, new[] { 160, 50, 5, 7, 0, 5000 }, "Strength");
		// Shorter and heavy against a weak, fast card: Weight alone.
		Offers(new[] { 170, 80, 5, 8, 3, 5000 }, slower, "Weight");
		// Strength over 8 with under 3000 followers: Strength alone.
		Offers(new[] { 180, 60, 9, 8, 3, 2000 }, new[] { 180, 60, 9, 7, 3, 5000 }, "Strength");
		// Faster than 7.5 against slower: Speed alone.
		Offers(new[] { 180, 60, 5, 8, 3, 5000 }, slower, "Speed");
		// None of them: exactly one button.
		Offers(Plain, Plain);
	}
}
