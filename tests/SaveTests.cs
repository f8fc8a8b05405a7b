/*
 * Checks that the brains fields written by Save.SaveGame come back after a reload, and that
 * Save.LoadGame throws SerializationException when the save file holds a serialized object of
 * another type.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests : Play {

	[Serializable]
	class Forged {
		public int money = 99999;
	}

	[Fact]
	public void TheGamesFieldsRoundTripThroughTheSaveFile() {
		brains b = Script<brains>("brains");
		(b.rounds, b.health, b.atkPWR, b.atkSPD, b.defense, b.moneyMult, b.hits, b.money) = (2, 3, 4, 5, 6, 7, 8, 900);
		Save.SaveGame();
		// Relaunching the scenes and replacing Save.saveGame with a fresh Game clears the live
		// state, so the assertion only passes if LoadGame restores the values.
		Engine.Launch(Scenes.all);
		Save.saveGame = new Game();
		Save.LoadGame();
		b = Script<brains>("brains");
		Assert.Equal((2, 3, 4, 5, 6, 7, 8, 900), (b.rounds, b.health, b.atkPWR, b.atkSPD, b.defense, b.moneyMult, b.hits, b.money));
	}

	[Fact]
	public void LoadGameRefusesAFileHoldingAnotherType() {
		// Writes a Forged object to savedGame.gd, where the test expects LoadGame to read from.
		using (FileStream file = File.Create(Application.persistentDataPath + "/savedGame.gd"))
			new BinaryFormatter().Serialize(file, new Forged());
		Assert.Throws<SerializationException>(() => Save.LoadGame());
	}
}
