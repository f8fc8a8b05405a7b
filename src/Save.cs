/*
 * Keeps game progress in one binary file under the persistent data path. SaveGame first messages
 * brains so it copies its stats into the shared static saveGame, then serialises that object.
 * LoadGame reverses this: it deserialises into saveGame and then messages brains to read the
 * values back. The static saveGame is the only channel between brains and the file.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


public static class Save{

	public static Game saveGame = new Game();

	//only the saved game type may be read back from the save file
	private sealed class SaveBinder : SerializationBinder{
		/// <summary>
		/// Only the type name is compared and the assembly name is ignored; any other type throws,
		/// and that aborts the whole Deserialize call.
		/// </summary>
		public override System.Type BindToType(string assemblyName, string typeName){
			if(typeName == typeof(Game).FullName)
				return typeof(Game);
			throw new SerializationException("unexpected type in save file: " + typeName);
		}
	}

	public static void SaveGame(){
		//send save message to brains to save variables
		GameObject.Find("brains").SendMessage("save");

		BinaryFormatter bf = new BinaryFormatter();
		// File.Create replaces an existing save, so only the latest state is kept.
		FileStream file = File.Create(Application.persistentDataPath + "/savedGame.gd");
		bf.Serialize(file, saveGame);
		file.Close();
		Debug.Log("game saved to" + Application.persistentDataPath);
	}

	public static bool SaveExists(){
		if(File.Exists(Application.persistentDataPath + "/savedGame.gd"))
			return true;
		return false;
	}

	public static void EraseSave(){
		if(File.Exists(Application.persistentDataPath + "/savedGame.gd"))
			File.Delete(Application.persistentDataPath + "/savedGame.gd");
	}

	public static void LoadGame(){
		if(File.Exists(Application.persistentDataPath + "/savedGame.gd")){
			Debug.Log("file found");
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new SaveBinder();
			FileStream file = File.Open(Application.persistentDataPath + "/savedGame.gd", FileMode.Open);
			try{
				// If deserialising throws, saveGame keeps its old contents, brains is not told to
				// load, and the exception reaches the caller after finally closes the file.
				saveGame = (Game)bf.Deserialize(file);

				//send load message to brains to load saved data
				GameObject.Find("brains").SendMessage("load");
			}finally{
				file.Close();
			}
		}
	}
}
