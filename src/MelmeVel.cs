// Ten scripts say `using MelmeVel;` and use no type of it.
namespace MelmeVel
{
}
