// Builds, in the Unity stand-in, what the game's scene holds: the objects that Controller's public
// fields point at, the 30 cards with their stats, the sounds and the backdrop; and presses the
// category buttons as the scene's buttons would. The example and the tests both play through it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Table {
	public readonly Controller Controller;
	public readonly Ambience Backdrop;
	readonly Dictionary<string, (GameObject button, Action handler)> categories = new Dictionary<string, (GameObject, Action)>();

	/// <summary>
	/// Reads a cards file: one card a line, its six stats in Card's order (Height, Weight,
	/// Strength, Speed, Titles, Popularity), separated by commas.
	/// </summary>
	public static int[][] ReadCards(string file){
		return File.ReadLines(file).Where(line => line.Trim() != "").Select(line => line.Split(',').Select(int.Parse).ToArray()).ToArray();
	}

	/// <summary>
	/// Empties the scene and builds it anew, card i (1 to 30) with the stats of stats[i-1].
	/// </summary>
	public Table(int[][] stats){
		Engine.Clear();
		Controller = new GameObject("Controller").AddComponent<Controller>();
		Controller.Cards = new GameObject[31];
		Controller.Cards[0] = new GameObject("Card0");
		for (int i = 1; i <= 30; i++){
			var card = new GameObject("Card" + i);
			card.AddComponent<SpriteRenderer>().sprite = new Sprite { name = i + "_0" };
			SetStats(card.AddComponent<Card>(), stats[i - 1]);
			Controller.Cards[i] = card;
		}
		Controller.Back = new Sprite { name = "Back" };
		Controller.Player1Deck = Place("Player1Deck", -2.5f, -8);
		Controller.Player1Deck.AddComponent<Player>();
		Controller.Player2Deck = Place("Player2Deck", 2.5f, -8);
		Controller.Player2Deck.AddComponent<Player>();
		Controller.Player1Card = Place("Player1Card", -2.5f, 8);
		Controller.Player1Card.AddComponent<SpriteRenderer>().sprite = Controller.Back;
		Controller.Player2Card = Place("Player2Card", 2.5f, 8);
		Controller.Player2Card.AddComponent<SpriteRenderer>().sprite = Controller.Back;
		Controller.Player1DeckLocation = Place("Player1DeckLocation", -2.5f, -1);
		Controller.Player2DeckLocation = Place("Player2DeckLocation", 2.5f, -1);
		Controller.Player1CardLocation = Place("Player1CardLocation", -2.5f, 1.5f);
		Controller.Player2CardLocation = Place("Player2CardLocation", 2.5f, 1.5f);
		Controller.OffScreenYLocation = Place("OffScreenYLocation", 0, 8);
		Controller.HeightButton = Button("Height", Controller.HeightSelected);
		Controller.WeightButton = Button("Weight", Controller.WeightSelected);
		Controller.StrengthButton = Button("Strength", Controller.StrengthSelected);
		Controller.SpeedButton = Button("Speed", Controller.SpeedSelected);
		Controller.TitlesButton = Button("Titles", Controller.TitlesSelected);
		Controller.PopularityButton = Button("Popularity", Controller.PopularitySelected);
		Controller.Player1CardTotal = Place("Player1CardTotal", -2.5f, -3);
		Controller.Player1CardTotal.AddComponent<Text>();
		Controller.Player2CardTotal = Place("Player2CardTotal", 2.5f, -3);
		Controller.Player2CardTotal.AddComponent<Text>();
		Controller.WinText = Place("WinText", 0, 10);
		Controller.WinText.AddComponent<Renderer>();
		Controller.LoseText = Place("LoseText", 0, -10);
		Controller.LoseText.AddComponent<Renderer>();
		new GameObject("Deal").AddComponent<AudioSource>();
		new GameObject("Select").AddComponent<AudioSource>();
		Backdrop = Place("Backdrop", 0, 0).AddComponent<Ambience>();
		Backdrop.Speed = 0.05f;
	}

	/// <summary>
	/// Gives a card six stats in Card's order.
	/// </summary>
	public static void SetStats(Card card, int[] stats){
		card.HeightNumber = stats[0];
		card.WeightNumber = stats[1];
		card.StrengthNumber = stats[2];
		card.SpeedNumber = stats[3];
		card.WorldTitles = stats[4];
		card.Followers = stats[5];
	}

	static GameObject Place(string name, float x, float y){
		var thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, 0);
		return thing;
	}

	// The scene's buttons offer nothing until the first round starts.
	GameObject Button(string category, Action handler){
		var button = new GameObject(category + "Button");
		button.AddComponent<Button>().interactable = false;
		categories[category] = (button, handler);
		return button;
	}

	/// <summary>
	/// The categories whose buttons can be pressed now, in Card's order.
	/// </summary>
	public string[] Pressable(){
		return categories.Keys.Where(category => categories[category].button.GetComponent<Button>().interactable).ToArray();
	}

	/// <summary>
	/// Presses a category's button: its handler runs only while the button is interactable.
	/// Returns whether it ran.
	/// </summary>
	public bool Press(string category){
		if (!Pressable().Contains(category)){
			return false;
		}
		categories[category].handler();
		return true;
	}
}
