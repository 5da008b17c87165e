/// <summary>
/// Collects the server endpoint URLs, most of them url_base with a path appended. Static field
/// initializers run in textual order, so url_base must stay above every field that uses it; if it
/// were moved below them, it would still be null when they run, and url_CreateLegion would become
/// just "/CreateLegion".
/// </summary>
public sealed class ServerUrls
{
    /// <summary>
    /// Changing this retargets every endpoint derived from url_base at once, but not the terms,
    /// privacy and likeUsOnFB addresses, which are full URLs of their own.
    /// </summary>
    public static readonly string url_base = "http://game-api.example";
    public static readonly string url_TermsOfServices = "http://www.game-studio.example/termsofservice.html";
    public static readonly string url_PrivacyPolicy = "http://www.game-studio.example/privacypolicy.html";

    public static readonly string url_CreateLegion = url_base + "/CreateLegion";
    public static readonly string url_UpdateUserProfile = url_base + "/UpdateUserProfile";
    public static readonly string url_GetLegion = url_base + "/GetLegion";
    public static readonly string url_GetTourDetails = url_base + "/GetTourDetails";
    public static readonly string url_GetRequestProfile = url_base + "/GetRequestProfile";
    public static readonly string url_GetLegionMembers = url_base + "/GetLegionMembers";
    public static readonly string url_GetLegionList = url_base + "/GetLegionList";
    public static readonly string url_ChangeLegionMemberStatus = url_base + "/ChangeLegionMemberStatus";
    public static readonly string url_SaveMessage = url_base + "/SaveMessage";
    public static readonly string url_ReportUser = url_base + "/ReportUser";
    public static readonly string url_GetMessages = url_base + "/GetMessages";
    public static readonly string url_JoinLegion = url_base + "/JoinLegion";
    public static readonly string url_DeleteMessage = url_base + "/DeleteMessage";
    public static readonly string url_ResponseToLegionJoiningRequest = url_base + "/ResponseToLegionJoiningRequest";
	
    /// <summary>
    /// The path carries a "New" suffix that the member name lacks; the string, not the name,
    /// decides which endpoint is called, as with url_UserGameData.
    /// </summary>
    public static readonly string url_GetRequest = url_base+"/GetRequestNew";
    public static readonly string url_GameCenterRequest = url_base + "/GameCenterRequest";
    public static readonly string url_GetGameCenterCase = url_base + "/GetGameCenterCase";
    public static readonly string url_TimeSinceUpdate = url_base + "/TimeSinceUpdate";
    public static readonly string url_UserGameData = url_base+"/UserGameDataNew";
    /// <summary>
    /// This is declared readonly static rather than static readonly; the modifier order makes no
    /// difference.
    /// </summary>
    public readonly static string url_gameCenterVerifySignature = url_base + "/GameCenterVerification";
    public static readonly string url_GameVersionCheck = url_base + "/GameVersionCheck";

    public static readonly string url_GetServerTime = url_base + "/GetServerTime";
    public static readonly string url_EpisodeDetails = url_base + "/EpisodeDetails";
    public static readonly string url_GetMissionStatus = url_base + "/GetMissionStatus";

    /*------------------- Payment Related Urls -------------------*/
    public static readonly string url_inAppPurchaseURL = url_base + "/InApp";
    public static readonly string url_inAppServer = url_base + "/GetCoins";

	public static readonly string url_feedback = url_base+"/SaveFeedBack";
	
    public static readonly string url_fbLoginCheckURL = url_base + "/GetStatus";

    public static readonly string url_fbSendGiftURL = url_base + "/SendGift";
    public static readonly string url_fbRequestGiftURL = url_base + "/ReqGift";

    /// <summary>
    /// Points to an image path on the same host as the endpoints.
    /// </summary>
    public readonly static string url_fbGameIcon = url_base + "/gameIcon.png";

    public static readonly string url_likeUsOnFB = "https://www.google.co.in";

    /// <summary>
    /// This and url_enableNotification resolve to the same address, so both members reach one
    /// endpoint.
    /// </summary>
    public static readonly string url_sendPushNotificationToken = url_base+"/EnableNotification";
    public readonly static string url_enableNotification = url_base + "/EnableNotification";
}
