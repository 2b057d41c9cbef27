// Stand-in for the EET library (outside code that no registry serves). SettingsManager
// only has "using EETLibrary;" and calls nothing of it, so the namespace is empty.
namespace EETLibrary
{
}
