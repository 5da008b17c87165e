/// <summary>
/// Holds the string keys that code uses as field names when it builds server requests;
/// ServerUpdateCheck, for one, adds deviceId as a WWWForm field. The members are static readonly
/// rather than const, so their values are fixed when the type initializes and are read by callers
/// at run time.
/// </summary>
public sealed class SDF
{
    public static readonly string deviceId = "device_id";
    public static readonly string userId = "userId";
    public static readonly string type = "type";
    public static readonly string languageId = "langId";
    public static readonly string firstLoad = "firstLoad";
    public static readonly string jsonData = "json";
    public static readonly string isFirstSave = "firstSave";
    public static readonly string uiMy = "uiMy";
    public static readonly string senderId="senderId";
    public static readonly string saveCallPayload="payload";

    /// <summary>
    /// A form field name is sent exactly as written, so the capitals here are part of the key.
    /// </summary>
    public static readonly string deviceToken = "DeviceToken";

    public static readonly string bandId = "bandId";
    public static readonly string serialNumber = "serial_number";

    

    public static readonly string isEnemy = "isEnemy";
    public static readonly string count = "count";
    public static readonly string time = "time";

    /// <summary>
    /// The member name and the key differ here, as they do for revengeId, gameServicePlayerId and
    /// otherMapLoadType; only the string value reaches a form, so renaming a member is harmless but
    /// editing a value changes the key.
    /// </summary>
    public static readonly string userName = "name";
    public static readonly string revengeId = "r_id";
    public static readonly string attackId = "attackId";
    public static readonly string msgId="msgId";
    public static readonly string otherMapLoadType = "playerType";


    public static readonly string gameServicePlayerId = "game_center_id";

    public static readonly string enemyId = "enemyId";

    public static readonly string data = "data";

    public static readonly string attackCost = "attackCost";

    public static readonly string isAndroid = "is_android";

    public static readonly string bundleId = "bundleId";

    public static readonly string warId = "warId";

    public static readonly string attackOwnBandId = "o_band";
    public static readonly string attackEnemyBandId = "e_band";
    public static readonly string gcCaseType = "case_type";

    public static readonly string pushToken = "token";
}
