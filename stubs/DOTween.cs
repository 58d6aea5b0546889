// Plain stand-in for DOTween: the project only names the namespace.
namespace DG.Tweening
{
}
