using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests {

	[Serializable]
	class Forged {
		public int money = 99999;
	}

	[Fact]
	public void LoadGameRefusesAFileHoldingAnotherType() {
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		using (FileStream file = File.Create(Application.persistentDataPath + "/savedGame.gd"))
			new BinaryFormatter().Serialize(file, new Forged());
		Assert.Throws<SerializationException>(() => Save.LoadGame());
	}
}
