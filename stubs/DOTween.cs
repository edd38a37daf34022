// Stand-in for the DOTween library: MainMenuButtons imports its namespace and uses nothing from it.
namespace DG.Tweening
{
}
