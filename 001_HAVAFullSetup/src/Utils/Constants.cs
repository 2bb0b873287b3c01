/*
 * Constants shared by the wizard's pages. Input numbers the box's video inputs as the wizard
 * passes them to the box (the input of GetDeviceInfo2, SwitchChannel, IRMapTuner and the IR
 * device records): 0 the tuner, 1 composite, 2 S-Video, 3 component (YUV), 4 the second (AV)
 * composite input, 5 the SCART component (RGB) input.
 */
namespace HAVAFullSetup
{
	public class Constants
	{
		public enum Input
		{
			VIDEO_TUNER				= 0,
			VIDEO_COMPOSITE			= 1,
			VIDEO_SVHS				= 2,
			VIDEO_YUV				= 3,
			VIDEO_MEDIA_CENTER		= 4,
			VIDEO_SCART_COMPONENT	= 5
		}
	}
}
