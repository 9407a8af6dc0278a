namespace ChartboostSDK {
	// Chartboost's own status    bar configuration options. 
	public enum CBStatusBarBehavior {
		// Don't look at or change the status  bar in any way. 
		Ignore,   

		//  Make our ad windows respect the status  bar, main activity has to set 
		//  the fitsSystemWindow=true in styles.xml to take affect
		RespectButtons,
		
		//Make our ad windows respect the status  bar and keep the status bar visible
		//This will only work on android versions 19 and above. Our managed plugin will
		//default to the RespectButtons setting if the current android version is less than 
		//19
		Respect  
	}
	
	// The different levels Chartboost's SDK support
	public enum CBLevelType {
		/*!
		 * The player has reached a new high point in the game. Can only be
		 * used for levels that come before the current known highest level.
		 * e.g. If the players is currently at level 10, the player cannot have
		 * a new highest level at level 5.
		 */
		HIGHEST_LEVEL_REACHED = 1,
		
		/*!
		 * For specifying where in the game the player currently is. This is not
		 * automatically tracked and represents that right now the player has entered
		 * a specific sub area of the game, be it an actual new area or sub-world or
		 * something else semantically different, like the very first time the player gets
		 * a new set of unlocked features.
		 */
		CURRENT_AREA = 2,
		
		/*!
		 * Tracks the same thing as the HIGHEST_LEVEL_REACHED, only flexible in
		 * the sense that it allows for new levels in the range of acceptable layers.
		 * The actual meaning of a character level is genre and game play specific.
		 * E.g. an R-RPG would keep track of the main characters level, whereas a hardcore
		 * Twitch game may track the overall fighter/ship level.
		 */
		CHARACTER_LEVEL = 3,
		
		/*!
		 * For games that wish to track progress within an inherently sequential
		 * set of things the player may be doing. E.g. a linear Twitch game may need
		 * to track number of waves on each level. The "level" can thus be thought of
		 * as the wave number, and each wave is a self contained "level achievement".
		 */
		OTHER_SEQUENTIAL = 4,
		
		/*!
		 * For games that wish to track progress of something that is not so sequential
		 * so the player can jump back and forth between different "levels", e.g. a collect
		 * the most items type game or the most druids killed ever type game.
		 */
		OTHER_NONSEQUENTIAL = 5
	}
	
	// The possible error messages which may be associated with a given Charboost event 
	public enum CBImpressionError {
		/*!
		 * For readability sake, treat all errors without a human readable form as
		 * equal with the same human readable form.
		 */
		Internal,
		
		/*!
		 * Simple internet connectivity issues that would severely effect any tracking
		 * of anything, so it is a clear enough case to display.
		 */
		InternetUnavailable,
		
		/*!
		 * Where Cache timed out    due to too many connections to the
		 *  Server
		 */
		TooManyConnections,

		/*!
		 * Ad shown in wrong orientation. E.g. a portrait ad while
		 * the device is in landscape mode and the orientation lock is enabled.
		 */
		WrongOrientation,
		
		/*!
		 * If development dev configured it to suppress  intersttialas in the user's
		 * first session this error is returned.  User  interstitials will not 
		 * be shown until next session.
		 */
		FirstSessionInterstitialsDisabled,
		
		/*!
		 * When we had an Unexpected server failure that would not cause normal
		 * users to complain, e.g. not just a DNS error or no internet, but at the
		 * same time not a sign that something has gone wrong with your app id, e.g.
		 * a temporary network outage to the chartboost servers.
		 */
		NetworkFailure,
		
		/*!
		 * This is the normal fail server answer that "there are no ads for
		 * this customer id / location".
		 */
		NoAdFound,
		
		/*!
		 * If an interstitial is already being displayed and the Show code
		 * is invoked you will receive this error and nothing will happen.
		 */
		ImpressionAlreadyVisible = 8,
		
		/*!
		 * Indicates that something is wrong with the session state. We cannot
		 * place a impression UI right now.
		 */
		NoHostActivity,
		
		/*!
		 * When the user physically cancels a impression by using the back-button
		 */
		UserCancellation,
		
		/*!
		 * When we get an invalid "location" by your code
		 */
		InvalidLocation,
		
		/*X
		 * When we get a request for a video I'd  but video is unavailable
		 */
		VideoUnAvailable,
		
		/*X
		 * When we recieve an response w/o a video I'd
		 */
		VideoIdMissing,
		
		/*X
		 * When there is an error playback the video
		 */
		ErrorPlayingVideo,
		
		/*
		* When we recieve an invalid response from the server (received when serializing parsing server response)
		*/
		InvalidResponse,
		
		/*
		* When there are errors downloading the video or image assets.
		*/
		AssetsDownloadFailure,
		
		/*
		* When we are unable to create a view after loading the assets to display
		*/
		ErrorCreatingView,
		
		/*
		* When there are issues rendering the webview (different from some links or javascript not loading)
		*/
		ErrorDisplayingView
	}
}
