/*
 * Which cell the video-or-dublons window opens: an inventory cell or a station cell.
 */
namespace Survival.Drag.OpenCellWindow
{
	public enum VideoOrDublonsTypeWindow
	{
		OpenInventoryCell = 0,
		OpenStationCell = 1
	}
}
