// Stands in for DOTween (outside code): the scripts of src/ name its namespace and call nothing in it.
namespace DG.Tweening
{
}
