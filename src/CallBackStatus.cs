/// <summary>
/// Reports whether a social sharing callback succeeded or failed.
/// </summary>
public enum CallBackStatus {SUCCEED, FAILURE};
