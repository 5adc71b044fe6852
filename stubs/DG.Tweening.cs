// Stand-in for the DG.Tweening tween library: Main_menu, Complete_add and Failed_add import it and
// call nothing in it, so the namespace alone.
namespace DG.Tweening
{
}
