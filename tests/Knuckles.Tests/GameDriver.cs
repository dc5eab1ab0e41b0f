namespace Knuckles.Tests
{
	/// <summary>
	/// A game form driven frame by frame, the way DoAll drives it, with keys set as the key
	/// handlers set them.
	/// </summary>
	public class GameDriver : System.IDisposable
	{
		public readonly Game Game;

		public GameDriver(Game.Lang language)
		{
			GameContent.JapaneseType = GameContent.JapaneseTyp.Clueless;
			GameContent.InitialiseContent(language);
			Game = new Game(Game.WorldSta.NewGame);
			Priv.Set(Game, "language", language);
			Game.Initialise();
		}

		public object this[string name]
		{
			get { return Priv.Get(Game, name); }
			set { Priv.Set(Game, name, value); }
		}

		public GamePlayer Player { get { return (GamePlayer)this["player"]; } }

		public GameNPC[] NPCs { get { return (GameNPC[])this["GameNPCs"]; } }

		/// <summary>
		/// Holds down the named keys (fields of Game.KeyPre); the others are up.
		/// </summary>
		public void Keys(params string[] names)
		{
			object keys = new Game.KeyPre();
			foreach (string name in names)
				typeof(Game.KeyPre).GetField(name).SetValue(keys, true);
			this["KeyPressed"] = keys;
		}

		public void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Game.Render();
		}

		/// <summary>
		/// Puts the player on a map, centred on a tile, with no scene running.
		/// </summary>
		public void Place(int mapNo, int column, int row)
		{
			this["mapNo"] = mapNo;
			this["map"] = new GameMap(mapNo, Game.SCREEN_WIDTH, Game.SCREEN_HEIGHT);
			Priv.Call(Game, "SetUpMap", mapNo);
			this["cutSceneNo"] = -1;
			this["worldState"] = Game.WorldSta.Roaming;
			Player.X = column * 32 + (32 - Player.Rectangle.Width) / 2;
			Player.Y = row * 32 + (32 - Player.Rectangle.Height) / 2;
		}

		public void Dispose()
		{
			Game.forcedClose = true;
			Game.Dispose();
		}
	}
}
