/// <summary>
/// Every method here returns a fixed value or does nothing. ISN_GetLanguage returns "en" whatever
/// its argument, the ID and version getters return the text "null", GetPrivateData returns "no
/// support", and ISN_IsOpenedTerm returns true.
/// </summary>
public class IOSNativeBridge {

  public static string ISN_GetLanguage(bool is_return_ios_str = false) {
    var language = "en";

       if (language != "zh_cn") {
                language = "en";
              }

    return language;
  }

  public static string ISN_GetUID() {
    return "null";
  }


  public static string GetPrivateData() {
    return "no support";
  }

  public static void SetPrivateData(string data) {}

  public static string ISN_GetUBundleVersion() {
    return "null";
  }

  public static void ISN_OnExitApp() {
  }

  public static bool ISN_IsOpenedTerm() {
    return true;
  }

  public static void ISN_SetTermOpenOk() {
  }

  public static string ISN_GetIosVersion() {
    return "null";
  }
}
