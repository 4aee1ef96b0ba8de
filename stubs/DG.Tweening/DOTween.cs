// Plain stand-in for the tween library (not its code): only its namespace, which ColorSetting names
// and never calls.
namespace DG.Tweening
{
}
