// Stand-in of Boo.Lang, UnityScript's runtime (not served on NuGet): three scripts import the
// namespace and use none of it, so it is only declared here and compiled with the scripts.
namespace Boo.Lang
{
}
