// Stand-in for the MasterAudio plugin (DarkTonic): the game names only its namespace, in a using.
namespace DarkTonic.MasterAudio
{
}
