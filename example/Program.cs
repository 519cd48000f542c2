// The example: does the engine's part for the scripts in src/. It builds the scene, plays frames,
// passes a category typed on standard input to its button, and a line after the game as a key press.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var table = new Table(Table.ReadCards(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "cards.csv")));
var controller = table.Controller;
for (Engine.Frame(); Application.loadedLevelName == null; Engine.Frame()){
	if (table.Pressable().Length > 0){
		Show(controller.Player1Card);
		Show(controller.Player2Card);
		Console.WriteLine("Counters: " + controller.Player1CardTotal.GetComponent<Text>().text + " and " + controller.Player2CardTotal.GetComponent<Text>().text);
		Console.WriteLine("Press: " + string.Join(", ", table.Pressable()));
		string line;
		while ((line = Console.ReadLine()) != null && !table.Press(line.Trim())){
			Console.WriteLine(line.Trim() + " can't be pressed now");
		}
		if (line == null){
			return;
		}
	} else if (controller.Finished){
		var shown = new[] { controller.WinText, controller.LoseText }.Where(text => text.transform.position.x == 0 && text.transform.position.y == 0);
		Console.WriteLine(string.Join(" and ", shown.Select(text => text.name)) + " came to the centre; press a key");
		if (Console.ReadLine() == null){
			return;
		}
		Input.anyKeyDown = true;
	}
}
Console.WriteLine("Loaded scene: " + Application.loadedLevelName);

// Prints a face-up card: the number in its sprite's name, and that card's six stats.
void Show(GameObject faceUp){
	var number = faceUp.GetComponent<SpriteRenderer>().sprite.name.Split('_')[0];
	var card = controller.Cards[int.Parse(number)].GetComponent<Card>();
	Console.WriteLine(faceUp.name + ": card " + number + " (Height " + card.HeightNumber + ", Weight " + card.WeightNumber + ", Strength " + card.StrengthNumber
		+ ", Speed " + card.SpeedNumber + ", Titles " + card.WorldTitles + ", Popularity " + card.Followers + ")");
}
