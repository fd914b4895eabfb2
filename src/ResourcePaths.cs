/// <summary>
/// Holds string constants naming environment prefab paths, grouped under EnvPrefabs by sub-theme
/// (City1, City2, Park1, Park2) with straight, crossroad and transition tiles for each. Because
/// they are const, their values are compiled into every caller, so changing one requires those
/// callers to be rebuilt.
/// </summary>
public static class ResourcePaths
{
	/// <summary>
	/// Callers use the qualified form ResourcePaths.EnvPrefabs.Name.
	/// </summary>
	public static class EnvPrefabs
	{
		public const string Pet_City1_Straight1 = "Env/City1/City_Var1_Straight";
		public const string Pet_City1_Crossroad1 = "Env/City1/City_Var1_Crossroad";
		public const string Pet_City1_TransitionCity2 = "Env/City1/City_Var1_to_City1";
		public const string Pet_City1_TransitionPark1 = "Env/City1/City_Var1_to_Park1";
		public const string Pet_City1_TransitionPark2 = "Env/City1/City_Var1_to_Park1";

		public const string Pet_City2_Straight1 = "Env/City1/City_Var1_Straight";
		public const string Pet_City2_Crossroad1 = "Env/City1/City_Var1_Crossroad";
		public const string Pet_City2_TransitionCity1 = "Env/City1/City_Var1_to_City1";
		public const string Pet_City2_TransitionPark1 = "Env/City1/City_Var1_to_Park1";
		public const string Pet_City2_TransitionPark2 = "Env/City1/City_Var1_to_Park1";

		/// <summary>
		/// Park1 is the only sub-theme set here with its own start tile.
		/// </summary>
		public const string Pet_Park1_StartTile = "Env/Start/StartTile2";
		public const string Pet_Park1_Straight1 = "Env/Park1/Park_Var1_Straight";
		public const string Pet_Park1_Crossroad1 = "Env/Park1/Park_Var1_Crossroad";
		public const string Pet_Park1_TransitionCity1 = "Env/Park1/Park_Var1_to_City1";
		public const string Pet_Park1_TransitionCity2 = "Env/Park1/Park_Var1_to_City1";
		public const string Pet_Park1_TransitionPark2 = "Env/Park1/Park_Var1_to_Park1";

		public const string Pet_Park2_Straight1 = "Env/Park1/Park_Var1_Straight";
		public const string Pet_Park2_Crossroad1 = "Env/Park1/Park_Var1_Crossroad";
		public const string Pet_Park2_TransitionCity1 = "Env/Park1/Park_Var1_to_City1";
		public const string Pet_Park2_TransitionCity2 = "Env/Park1/Park_Var1_to_City1";
		public const string Pet_Park2_TransitionPark1 = "Env/Park1/Park_Var1_to_Park1";

		/// <summary>
		/// Start tile for the New York theme, kept apart from the sub-theme sets.
		/// </summary>
		public const string New_York_StartTile = "Env/Start/StartTile";
	}
}
