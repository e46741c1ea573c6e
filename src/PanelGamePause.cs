public class PanelGamePause : Panel
{
}
