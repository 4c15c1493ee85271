// Stand-in for DOTween: CarSelection imports DG.Tweening and calls nothing from it.
namespace DG.Tweening
{
}
