/// <summary>
/// Keeps two package names as compile-time constants and the ad, analytics and app identifiers as
/// public static strings, which are not readonly and so can be reassigned at run time.
/// </summary>
public class AdsIds {
    public const string game1 = "com.racing.traffic.moto.d";
    public const string game2 = "com.speed.moto.rider.d";
     public static string admobBannerId= "ca-app-pub-0000000000000000/0000000000" ; 
	  public static string admobFullId= "ca-app-pub-0000000000000000/0000000000" ; 
		 public static string unityId= "YOUR_UNITY_GAME_ID" ; 
			public static string googleAnalysisId= "UA-00000000-0" ; 
			
			public static string chartboostAppId= "YOUR_CHARTBOOST_APP_ID" ; 
		public static string chartboostAppSign= "YOUR_CHARTBOOST_APP_SIGNATURE" ; 
}
