/*
 * Three status-bar behaviours, numbered 0 to 2 in declaration order.
 */
namespace ChartboostSDK {

public enum CBStatusBarBehavior {
    Ignore,
    RespectButtons,
    Respect
}

}
