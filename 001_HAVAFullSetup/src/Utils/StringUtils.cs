/*
 * Measures label text with GDI and uses the measurements to show part of a label in bold or as a
 * link, and reads or switches the desktop's font smoothing through SystemParametersInfo.
 * makeSubstringBold lays a second, bold label over the substring. It measures the text before the
 * substring, the substring and its padding, choosing per-character ABC sums when ClearType is on
 * and GetTextExtentPoint32 otherwise. It also trims or pads the spaces around the substring in the
 * original label's text. The rich-edit variants instead copy the label into a rich text box and
 * format the selected substring there. Every GDI measurement selects the font into the device
 * context, measures, restores the previous font and only then releases the context. Failures in
 * the smoothing calls are only traced.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace HAVAFullSetup.Utils
{
	/// <summary>
	/// Summary description for StringUtils.
	/// </summary>
	public class StringUtils
	{
		/// <summary>
		/// Structures and methods for working with fonts smoothing.
		/// </summary>
		
		public class FontSmoothing
		{
			#region Methods
			/// <summary>
			/// Checks smoothing is enabled
			/// </summary>
			/// <returns></returns>
			public static bool IsSmoothed()
			{
				// Stays 0 if the call throws, so a failed read reports smoothing as off.
				uint iValue = 0;
				try
				{
					// With SPI_GETFONTSMOOTHING the system writes a nonzero value into iValue when
					// smoothing is on.
					SystemParametersInfo( SPI_GETFONTSMOOTHING, 0, ref iValue, 0 );
				}
				catch (Exception e)
				{
					StringUtils.LogTrace ( e.Message );
				}
				return iValue != 0;
			}

			/// <summary>
			/// Checks ClearType is enabled
			/// </summary>
			/// <returns></returns>
			public static bool IsClearType()
			{
				bool bRetVal = false;
				uint iType = 0;
				try
				{
					// The type is only read while smoothing is on, so with smoothing off the
					// result is false whatever type is stored.
					if ( IsSmoothed() )
					{
						StringUtils.SystemParametersInfo( SPI_GETFONTSMOOTHINGTYPE, 0, ref iType, 0 );
						// Only the ClearType type counts; standard smoothing yields false.
						bRetVal = ( iType == FE_FONTSMOOTHINGCLEARTYPE );
					}
				}
				catch (Exception e)
				{
					StringUtils.LogTrace ( e.Message );
				}
				return bRetVal;
			}

			///<summary>
			///Enables/disables font smoothing. This enables or disables the smoothing of fonts on the desktop. This is set for the current user only.
			/// </summary>
			/// <param name="bEnable">bEnable: true to enable smoothing; false to disable it.</param>
			
			public static void EnableSmoothing(bool bEnable)
			{
				try
				{
					bool bIsSmoothingEnabled = IsSmoothed();
					// Returns early when the desktop already has the requested state, so nothing
					// is written to the profile or broadcast.
					if ( ( bEnable && bIsSmoothingEnabled == true ) || ( ( ! bEnable ) && ( ! bIsSmoothingEnabled ) ) )
						return;
					uint iSmooth = 0;
					// For this action the on/off value travels in uiParam, as
					// FE_FONTSMOOTHINGSTANDARD or 0; iSmooth only fills the ref parameter. The
					// combined flags persist the change to the user profile and broadcast
					// WM_SETTINGCHANGE.
					StringUtils.SystemParametersInfo( SPI_SETFONTSMOOTHING, (uint)( bEnable ? FE_FONTSMOOTHINGSTANDARD : 0 ),
						ref iSmooth, SPIF_UPDATEINIFILE | SPIF_SENDCHANGE );
				}
				catch (Exception e)
				{
					StringUtils.LogTrace ( e.Message );
				}
			}
			/// <summary>
			/// Enables/disables ClearType font smoothing. This enables or disables the smoothing of fonts with ClearType on the desktop.
			/// This is set for the current user only and only applies on desktops where the display setup supports it.
			/// </summary>
			/// <param name="bEnable">bEnable true to enable ClearType smoothing; false to disable it.</param>
			
			public static void EnableClearType(bool bEnable)
			{
				try
				{
					bool bIsSmoothingEnabled = IsSmoothed();
					bool bIsClearTypeEnabled = IsClearType();
					// Skips the call when enabling while ClearType is already active. It also
					// skips when disabling while smoothing is off or another smoothing type is
					// active.
					if ( ( bEnable && bIsClearTypeEnabled == true ) || ( ( ! bEnable ) && ( ( ! bIsSmoothingEnabled ) || ( ! bIsClearTypeEnabled ) ) ) )
						return;
					// ClearType only applies while smoothing is on, so smoothing is switched on
					// before the type is written.
					if ( bEnable && ( ! bIsSmoothingEnabled ) )
						EnableSmoothing( bEnable );
					uint iType = (uint)( bEnable ? FE_FONTSMOOTHINGCLEARTYPE : FE_FONTSMOOTHINGSTANDARD );
					StringUtils.SystemParametersInfo( SPI_SETFONTSMOOTHINGTYPE, 0, new IntPtr( iType ), SPIF_UPDATEINIFILE | SPIF_SENDCHANGE );
				}
				catch (Exception e)
				{
					StringUtils.LogTrace ( e.Message );
				}
			}
			#endregion
		}

		/// <summary>
		/// Enables or disables the smoothing of fonts on the desktop.
		/// </summary>
		private const int SPI_SETFONTSMOOTHING = 0x004B;
		/// <summary>
		/// Writes the new value to the user profile; SPIF_SENDCHANGE below additionally notifies
		/// other windows.
		/// </summary>
		private const int SPIF_UPDATEINIFILE = 0x0001;
		///<summary>fWinIni: If a system parameter is being set, specifies whether the user profile is to be updated. If this parameter is SPIF_SENDCHANGE, the operating system broadcasts the WM_SETTINGCHANGE message after updating the user profile..</summary>
		private const int SPIF_SENDCHANGE = 0x0002;

		/// <summary>
		/// Sets the type of smoothing used.
		/// </summary>
		private const int SPI_SETFONTSMOOTHINGTYPE = 0x200B;
		///<summary>Specifies whether smoothing is enabled.</summary>
		private const int SPI_GETFONTSMOOTHING = 0x004A;
		///<summary>Retrieves information about the type of smoothing used. </summary>
		private const int SPI_GETFONTSMOOTHINGTYPE = 0x200A;

		/// <summary>
		/// Smoothing types as reported by SPI_GETFONTSMOOTHINGTYPE; IsClearType compares against
		/// the ClearType value.
		/// </summary>
		private const int FE_FONTSMOOTHINGSTANDARD = 0x0001;
		private const int FE_FONTSMOOTHINGCLEARTYPE = 0x0002;

		/// <summary>
		/// Gets the current text extent for the specified font.
		/// The current text extent is defined as the width in pixels and height in pixels of the <i>text</i> string using the currently selected font.
		/// The extent includes extra space that some fonts use for positioning under and overhanging glyphs.
		/// </summary>
		/// <param name="hdc">Handle to a device context. A parameter of type HDC.</param>
		/// <param name="text">Pointer to a null-terminated character string that specifies the text.</param>
		/// <param name="textLength">32-bit unsigned integer that specifies the number of characters in the string.</param>
		/// <param name="size">Pointer to a SIZE structure that receives the result.</param>
		/// <returns>If the function succeeds, the return value is nonzero.</returns>
		/// <remarks>This function measures the text extent using the current font selected. The selected font is set by the SelectObject function. You use that function to select a graphics object into the specified device context. When a logical font is selected into the context, the meaning of the height and other font features is altered for that device context. The widths of characters within the font do not change when the selected font of a device context changes, but the text extent of a string computed by GetTextExtentPoint32 function does. This means that text extents should be computed only when the appropriate device context is set up.</remarks>
		[DllImport("gdi32.dll")]
		public static extern int GetTextExtentPoint32(IntPtr hdc, string text, int textLength, ref SIZE size); 

		///<summary>Retrieves the ABC widths for a range of chars</summary>
		[DllImport("gdi32.dll")]
		public static extern int GetCharABCWidths(IntPtr hdc, uint uFirstChar, uint uLastChar, ref ABC abc); 
		
		///<summary>Selects an object into the specified device context (DC). The new object replaces the previous one of the same type. in gdi32.dll</summary>
		[DllImport("gdi32")]
		public static extern IntPtr SelectObject( IntPtr hdc, IntPtr hgdiobj );
		[DllImport("gdi32")]
		private static extern bool DeleteObject( IntPtr hObject );
		[ DllImport("user32.dll", EntryPoint="SystemParametersInfo")]
		private static extern int SystemParametersInfo( uint uiAction, uint uiParam, IntPtr pvParam, uint fWinIni );
		/// <summary>
		/// Get actions return their value through pvParam; SPI_SETFONTSMOOTHINGTYPE takes its value
		/// in pvParam itself and uses the IntPtr form above.
		/// </summary>
		[ DllImport("user32.dll", EntryPoint="SystemParametersInfo")]
		public static extern int SystemParametersInfo( uint uiAction, uint uiParam, ref uint pvParam, uint fWinIni );
        /// <summary>
		/// Get the average character width of the string.
		/// </summary>
		/// <param name="graphics">graphics</param>
		/// <param name="ch">ch: The character to measure</param>
		/// <param name="font">font: Indicate the Label Font</param>
		/// <returns>ABC structure</returns>

		public static ABC MeasureDisplayCharWidth( Graphics graphics, char ch, System.Drawing.Font font )
		{
			// A null character returns all-zero widths without taking the device context.
			if ( ch == '\0' )
				return new ABC();
			char cNextChar = ch;
			// The HDC locks the Graphics for GDI+ until ReleaseHdc, so the old font must be
			// restored and the HDC released before the Graphics is used again.
			IntPtr hdc = graphics.GetHdc();
			IntPtr hFont = font.ToHfont();
			IntPtr hFontOrg = SelectObject( hdc, hFont );
			ABC abc = new ABC();
			// A is the space before the glyph, B the glyph's drawn width and C the space after it.
			// A and C can be negative where a glyph overhangs its neighbours.
			GetCharABCWidths( hdc, cNextChar, cNextChar, ref abc );
			SelectObject( hdc, hFontOrg );
			DeleteObject( hFont );
			graphics.ReleaseHdc( hdc );
			return abc;
		}
		/// <summary>
		/// Based on GetCharABCWidths method in gdi32.dll
		/// </summary>
		/// <param name="graphics">Graphics object</param>
		/// <param name="str">the string to measure</param>
		/// <param name="font">the font to specify used by the string</param>
		/// <returns></returns>
		
		public static Size MeasureDisplayStringWithABC( Graphics graphics, string str, System.Drawing.Font font )
		{
			SIZE size = new SIZE();
			int	iTotalWidth	= 0;
			int	iTotalHeight	= 0;
			// An empty string measures as 0 by 0 without touching the device context.
			if ( str == string.Empty ) return new Size( iTotalWidth, iTotalHeight );
			string strMessage	= str;
			size.cx				= 0;
			// The height is fixed at 16 whatever the font, so every non-empty string reports a
			// height of 16.
			size.cy				= 16;
			IntPtr hdc			= graphics.GetHdc();
			IntPtr hFont		= font.ToHfont();
			IntPtr hFontOrg		= SelectObject( hdc, hFont );
			for ( int i=0; i<strMessage.Length; ++i )
			{
				ABC	abc = new ABC();
				GetCharABCWidths( hdc, strMessage[i], strMessage[i], ref abc );
				// Negative A and C are counted as positive, so overhangs add width. For example, A
				// = -1, B = 7, C = -1 counts as 9 pixels.
				if ( 0 > abc.abcA ) abc.abcA = -abc.abcA;
				if ( 0 > abc.abcC ) abc.abcC = -abc.abcC;
				size.cx	+= ((int)abc.abcA + (int)abc.abcB + (int)abc.abcC );
			}
			SelectObject( hdc, hFontOrg );
			DeleteObject( hFont );
			graphics.ReleaseHdc( hdc );
			// iTotalWidth starts at 0, so this only lifts a negative width to 0.
			if ( size.cx > iTotalWidth  ) iTotalWidth	= size.cx;
			iTotalHeight						+= size.cy;
			return new Size( iTotalWidth, iTotalHeight );
		}
		/// <summary>
		/// Based on GetTextExtentPoint32 method in gdi32.dll
		/// </summary>
		/// <param name="graphics">Graphics object</param>
		/// <param name="str">string to measure</param>
		/// <param name="font">the string font</param>
		/// <returns></returns>
		

		public static Size MeasureDisplayString( Graphics graphics, string str, System.Drawing.Font font )
		{
			SIZE size		= new SIZE();
			int	iTotalWidth	= 0;
			int	iTotalHeight	= 0;
			if ( str == string.Empty ) return new Size( iTotalWidth, iTotalHeight );
			string strMessage	= str;
			size.cx				= 0;
			size.cy				= 0;
			IntPtr hdc			= graphics.GetHdc();
			IntPtr hFont		= font.ToHfont();
			IntPtr hFontOrg		= SelectObject( hdc, hFont );
			// Measures the whole string in one call with the selected font, so the width includes
			// kerning and overhang and the height is the font's line height.
			GetTextExtentPoint32( hdc, strMessage, strMessage.Length, ref size );
			SelectObject( hdc, hFontOrg );
			DeleteObject( hFont );
			graphics.ReleaseHdc( hdc );
			if ( size.cx > iTotalWidth  ) iTotalWidth	= size.cx;
			iTotalHeight						+= size.cy;
			return new Size( iTotalWidth, iTotalHeight );
		}

		/// <summary>
		/// Private method used to log cleartype informations.
		/// </summary>
		/// <param name="strErrorDesc"></param>
		/// <returns></returns>
		
		private static bool LogTrace( string strErrorDesc)
		{
			string strErrDesc2;			

			// Every message carries the same prefix, including messages from the smoothing
			// methods.
			strErrDesc2 = "Debug MakeSubstringBold : " + strErrorDesc;
			System.Diagnostics.Trace.WriteLine(strErrDesc2);
			// Always returns true.
			return true;
		}
		///<summary>Shows the label content in a rich text box with the substring underlined and places a link label over the substring.</summary>
		/// <param name="label">The label which content will be suited.</param>
		/// <param name="labelBold">The rich text box which replaces the label</param>
		/// <param name="labelLink">The link label which contains the substring</param>
		/// <param name="SubsString">The substring which should be linked</param>
		///<remarks>This method need the parameters insert in the order and not by name</remarks>
		public static void makeSubstringLinkWithRichEdit( Label label, TransparentRichBox labelBold, TransparentLinkLabel labelLink, string SubsString)
		{
			

			// Nothing changes when the label text or the substring is empty, or when the substring
			// is not in the original text.
			if (label.Text == string.Empty || SubsString == string.Empty || label.Text.IndexOf(SubsString) == -1 )
			{
				return;
			}

			labelBold.Visible		= false;
			labelBold.Location		= label.Location;
			labelBold.Size			= label.Size;
			labelBold.Text			= label.Text;
			labelBold.Font			= label.Font;
			// Space runs are collapsed in two passes. Runs of 2 or 3 spaces become 1, and a run of
			// 4 becomes 3 and then 2.
			labelBold.Text			= labelBold.Text.Replace("   ", "  ");
			labelBold.Text			= labelBold.Text.Replace("  ", " ");
			// Disabled so the user cannot edit or select the text; an explicit near-black colour
			// is set with it.
			labelBold.Enabled		= false;
			labelBold.ForeColor		= Color.FromArgb(1,1,1);
			// The first occurrence in the collapsed text is underlined and made transparent, then
			// deselected, so no highlight remains. The link label laid on top supplies the visible
			// text.
			labelBold.Select		(labelBold.Text.IndexOf(SubsString), SubsString.Length);			
			labelBold.SelectionFont	= new Font(labelBold.Font, FontStyle.Underline);
			labelBold.SelectionColor = Color.Transparent;
			labelBold.Select		(0,0);

			// Gives the substring's position inside the box; adding the box's location moves it
			// into the parent's coordinates. The -2 and -1 nudge the link onto the underlined
			// text.
			Point p					= labelBold.GetPositionFromCharIndex(labelBold.Text.IndexOf(SubsString));
			p.X						= labelBold.Location.X + p.X - 2;
			p.Y						= labelBold.Location.Y + p.Y - 1;
			labelLink.Location		= p;
			labelLink.Font			= labelBold.Font;
			labelLink.Text			= SubsString;
		
			// The original label is hidden only after the rich box and link are fully set up.
			label.Visible			= false;
			labelBold.Visible		= true;
			labelLink.Visible		= true;

			labelLink.Enabled		= true;
			// Keeps the link above the rich box so clicks on the substring reach the link.
			labelLink.BringToFront();
		}
		///<summary>Replaces the first occurrence of a specified containing the string SubsString with label content</summary>
		/// <param name="label">The label which content will be suited.</param>
		/// <param name="labelBold">The rich text box which replaces the label</param>
		/// <param name="SubsString">The substring which should be bold</param>
		public static void makeSubstringBoldWithRichEdit(Label label, TransparentRichBox labelBold, string SubsString)
		{
			//Eliminate spaces
			SubsString=SubsString.Trim();

			// The substring is trimmed before these checks, so a padded substring still matches.
			if (label.Text == string.Empty || SubsString == string.Empty || label.Text.IndexOf(SubsString) == -1 )
			{
				return;
			}
			labelBold.Visible = false;
			labelBold.Location = label.Location;
			labelBold.Size = label.Size;
			labelBold.Text = label.Text;
			labelBold.Font = label.Font;
			labelBold.Text=labelBold.Text.Replace("   ", "  ");
			labelBold.Text=labelBold.Text.Replace("  ", " ");
			// Selects the first occurrence in the collapsed text, which can differ from its
			// position in the original label.
			labelBold.Select(labelBold.Text.IndexOf(SubsString), SubsString.Length);
			labelBold.SelectionFont = new Font(labelBold.Font, FontStyle.Bold);
			// Clears the selection so the bold text is not shown highlighted.
			labelBold.Select(0,0);

			//Hide Only Old label
			label.Visible = false;

			labelBold.Visible = true;
			labelBold.Enabled = false;
			labelBold.ForeColor = Color.FromArgb(1,1,1);
		}
		

		/// <summary>
		/// Replaces the first occurrence of a specified containing the string s2 with label content
		/// </summary>
		/// <param name="label">The original labelName should begin bold from</param>
		/// <param name="labelBold">The labelBold which substring should be bold</param>
		/// <param name="SubsString">The 1st String should be bold</param>
		/// <param name="SubString2">The 2nd String should be bold</param>
		

		public static void makeSubstringBoldWithRichEdit2(Label label, TransparentRichBox labelBold, string SubsString, string SubString2)
		{
			//Eliminate spaces
			SubsString=SubsString.Trim();

			// Only the first substring is trimmed and checked here; the second is tested
			// separately below.
			if (label.Text == string.Empty || SubsString == string.Empty || label.Text.IndexOf(SubsString) == -1 )
			{
				return;
			}
			labelBold.Visible = false;
			labelBold.Location = label.Location;
			labelBold.Size = label.Size;
			labelBold.Text = label.Text;
			labelBold.Font = label.Font;
			labelBold.Text=labelBold.Text.Replace("   ", "  ");
			labelBold.Text=labelBold.Text.Replace("  ", " ");
			labelBold.Select(labelBold.Text.IndexOf(SubsString), SubsString.Length);
			labelBold.SelectionFont = new Font(labelBold.Font, FontStyle.Bold);

			// Presence is tested in the original text, but the selection uses the second
			// substring's position in the collapsed text.
			if (label.Text.IndexOf(SubString2) != -1 )
			{
				
				labelBold.Select(labelBold.Text.IndexOf(SubString2), SubString2.Length);
				labelBold.SelectionFont = new Font(labelBold.Font, FontStyle.Bold);
			}


			// Clears the selection so neither bold substring stays highlighted.
			labelBold.Select(0,0);

			label.Visible = false;
			labelBold.Visible = true;
			labelBold.Enabled = false;
			labelBold.ForeColor = Color.FromArgb(1,1,1);
		}

		/// <summary>
		/// Replaces the first occurrence of a specified containing the string s2 with label content
		/// </summary>
		/// <param name="label">The original label which bold string should be set</param>
		/// <param name="labelBold">The new label which should only work for the bold one</param>
		/// <param name="SubsString">The substring which should be set as bold</param>
		

		public static void makeSubstringBold(Label label, Label labelBold, string SubsString)
		{
			// An empty substring leaves both labels unchanged.
			if (SubsString == string.Empty)
			{
				return;
			}

			// Carriage returns are removed so each line break is a single newline, which the
			// prefix and padding handling below rely on.
			label.Text = label.Text.Replace("\r","");
				
			// Only the first occurrence is handled.
			int SubsIndex = label.Text.IndexOf(SubsString);
			if (SubsIndex == -1)
			{
				return;
			}

			// Set label font to AntiAlias (Quality = 3)
			try
			{
				// The label's font is rebuilt through a LOGFONT with lfQuality set to 3
				// (antialiased). If that fails the error is traced and the original font is kept.
				LOGFONT fontStruct = new LOGFONT();

				label.Font.ToLogFont(fontStruct);
				fontStruct.lfQuality = 3; // ANTIALIASED_QUALITY
				label.Font = Font.FromLogFont(fontStruct);
			} 
			catch (Exception e) 
			{
				LogTrace(e.Message);
			}

			// Is ClearType set
			bool bClearType = FontSmoothing.IsClearType();

			// Get Graphic of the label
			Graphics graphics = label.CreateGraphics();
			
			// The bold font is used both for the overlay and to measure the substring's bold
			// width.
			Font newLabelBoldFont = new Font(label.Font, FontStyle.Bold);
			
			// Set MeasurableCharacterRanges
			CharacterRange[] measureRanges = {
												 new CharacterRange(SubsIndex, SubsString.Length)
											 };
			
			StringFormat format1 = new StringFormat();
			format1.SetMeasurableCharacterRanges(measureRanges);
			// The range is measured in a rectangle at the label's location and size, before the
			// text is edited below. Only the top of its bounds is used, to place the overlay.
			RectangleF layoutrect1 = new RectangleF(label.Location, label.Size);

			Region [] measureRgns1;
			
			// Measure the GlyphPositions		
			measureRgns1 = graphics.MeasureCharacterRanges(label.Text,label.Font,layoutrect1,format1);
			
			RectangleF texsizer = measureRgns1[0].GetBounds(graphics);
			
			labelBold.Font = newLabelBoldFont;
			
			// Punctuation that may follow the bold substring directly; such cases are aligned from
			// the end instead of centred.
			string v = ".,;:!?";

			// Searching substring position
			string strBeforeBoldString = label.Text.Substring(0,SubsIndex).TrimEnd(null);
			string strAfterBoldString = label.Text.Substring(SubsIndex + SubsString.Length).TrimStart(null);
			// Counts the whitespace trimmed on each side of the substring. For "Press  Next now"
			// with "Next": the index is 7 and the prefix "Press" has length 5, giving 2 before.
			// The total is 15 - (5 + 2 + 4 + 3), giving 1 after.
			int iBeforeBoldStringSpaces = SubsIndex - strBeforeBoldString.Length;
			int iAfterBoldStringSpaces = label.Text.Length - 
				(strBeforeBoldString.Length + iBeforeBoldStringSpaces + SubsString.Length + strAfterBoldString.Length);
			// The substring together with the whitespace around it; in the example above, "  Next
			// ".
			string strSubstringPlusSpaces = label.Text.Substring(SubsIndex - iBeforeBoldStringSpaces,SubsString.Length + iBeforeBoldStringSpaces + iAfterBoldStringSpaces);


			// Only the last line of the prefix is kept, so its width is measured from the start of
			// the substring's line.
			int iTempNLIndex = strBeforeBoldString.LastIndexOf("\n");
			if (iTempNLIndex > -1)
			{
				strBeforeBoldString = strBeforeBoldString.Substring (strBeforeBoldString.LastIndexOf("\n")+1);
			}
			// A newline between the prefix and the substring means the substring starts a line, so
			// nothing precedes it.
			if (strSubstringPlusSpaces.Substring(0, strSubstringPlusSpaces.IndexOf(SubsString)).IndexOf("\n") > -1)
			{
				strBeforeBoldString = "";
			}

			string strSubstringPlusSpacesO = strSubstringPlusSpaces;
			strSubstringPlusSpaces = strSubstringPlusSpaces.Replace("\n", "");
			iBeforeBoldStringSpaces = strSubstringPlusSpaces.IndexOf(SubsString);
			// The space counts are recomputed from the padded string once its newlines are
			// removed.
			iAfterBoldStringSpaces = strSubstringPlusSpaces.Length - SubsString.Length - iBeforeBoldStringSpaces;

			if (strAfterBoldString != string.Empty)
			{
				// Applies when text follows and the padded substring lacks a space on one side.
				if (strSubstringPlusSpaces[0] != ' ' || strSubstringPlusSpaces[strSubstringPlusSpaces.Length - 1] != ' ')
				{
					// A substring without a leading space that is not at the very start of the
					// text is treated as part of a word, and the label is left unchanged.
					if (strSubstringPlusSpaces[0] != ' ' && !(label.Text.IndexOf(strSubstringPlusSpacesO) == 0) )
					{
						// String is not is the begin of line
						graphics.Dispose();
						return;
					}
					else
					{
						if (!(label.Text.IndexOf(strSubstringPlusSpacesO) == 0)) 
						{
							// With a leading space but no trailing one, such as a substring
							// followed by punctuation, the following text is ignored.
							iAfterBoldStringSpaces = 0;
							strAfterBoldString = "";
						}
					}
				}
			}

			// A pixel offset added to the prefix width in the end-of-line and punctuation case. It
			// starts at 2, drops by 4 under ClearType and by 1 more when the space before
			// punctuation is fixed, e.g. 2 - 4 - 1 = -3.
			int MeasurementOptimization = 2;
			
			bool SpaceFixed=false;

			if (bClearType)
			{
				MeasurementOptimization -= 4;
			}

			// Delete all unnecessary spaces
			if (iBeforeBoldStringSpaces > 1)
			{
				// Shrinks the whitespace run before the substring to one character by removing all
				// but its last. Three spaces become one.
				label.Text = label.Text.Remove(SubsIndex - iBeforeBoldStringSpaces, iBeforeBoldStringSpaces - 1);
				strSubstringPlusSpaces = strSubstringPlusSpaces.TrimStart(null);
				strSubstringPlusSpaces = " " + strSubstringPlusSpaces;
			}

			if (iAfterBoldStringSpaces >= 1)
			{
				// Before punctuation, the trailing run is cut to one space.
				if (strAfterBoldString != string.Empty && v.IndexOf(strAfterBoldString[0]) > -1)
				{
					strSubstringPlusSpaces = strSubstringPlusSpaces.TrimEnd(null);
					label.Text = label.Text.Remove(label.Text.IndexOf(SubsString) + SubsString.Length, iAfterBoldStringSpaces - 1);
					strSubstringPlusSpaces = strSubstringPlusSpaces + " ";
					SpaceFixed = true;
					MeasurementOptimization--;
				}
				else
				{
					// Otherwise the gap after the substring becomes two spaces. A single space
					// gains a second one when there is a prefix. A longer run keeps its first two
					// spaces, so 4 spaces lose 2.
					if (iAfterBoldStringSpaces ==1)
					{
						if (strBeforeBoldString != string.Empty)
						{
						label.Text = label.Text.Insert(label.Text.IndexOf(SubsString) + SubsString.Length, " ");
						}
					}
					else 
					{
						label.Text = label.Text.Remove(label.Text.IndexOf(SubsString) + SubsString.Length + 2, iAfterBoldStringSpaces - 2);
					}
					// A substring that itself contains a space gets one more space after it.
					if (0 < SubsString.Length - SubsString.Replace(" ","").Length)
					{
						label.Text = label.Text.Insert(label.Text.IndexOf(SubsString) + SubsString.Length, " ");
					}
					
					strSubstringPlusSpaces = strSubstringPlusSpaces.TrimEnd(null);
					strSubstringPlusSpaces = strSubstringPlusSpaces + "  ";
				}
			}

			if (!bClearType) 
				MeasureDisplayString(graphics, label.Text, label.Font); 
			else
				MeasureDisplayStringWithABC(graphics, label.Text, label.Font);
			
			// Each width uses the method that matches the smoothing mode: ABC sums under ClearType
			// and GetTextExtentPoint32 otherwise.
			Size strBefBoldLength = (bClearType) ? MeasureDisplayStringWithABC(graphics, strBeforeBoldString, label.Font) : MeasureDisplayString(graphics, strBeforeBoldString, label.Font);
			Size strOfBoldLength = (bClearType) ? MeasureDisplayStringWithABC(graphics, SubsString, label.Font) : MeasureDisplayString(graphics, SubsString, label.Font);
			Size strSubstrPlusSpacesLength = (bClearType) ? MeasureDisplayStringWithABC(graphics, strSubstringPlusSpaces, label.Font) : MeasureDisplayString(graphics, strSubstringPlusSpaces, label.Font);

			if (!bClearType)
				MeasureDisplayString(graphics, strAfterBoldString, label.Font);
			else
				MeasureDisplayStringWithABC(graphics, strAfterBoldString, label.Font);
			// The bold width is measured on the overlay's own surface with the bold font and
			// becomes the overlay's size.
			Graphics graphicsBold = labelBold.CreateGraphics();
			Size SubsLengthBold = (bClearType) ? MeasureDisplayStringWithABC(graphicsBold, SubsString, newLabelBoldFont) : MeasureDisplayString(graphicsBold, SubsString, newLabelBoldFont);
			graphicsBold.Dispose();

			labelBold.AutoSize=true; 
			
			labelBold.Width=SubsLengthBold.Width;
			labelBold.Height = SubsLengthBold.Height;

			labelBold.ForeColor = label.ForeColor;
			
			// Side bearings of the prefix's first and last characters and of the following text's
			// first character. Empty strings give zero widths.
			ABC TempABCBeforeBoldStringBeg = (strBeforeBoldString != string.Empty) ? MeasureDisplayCharWidth(graphics, strBeforeBoldString[0], label.Font) : new ABC();
			ABC TempABCBeforeBoldStringEnd = (strBeforeBoldString != string.Empty) ? MeasureDisplayCharWidth(graphics, strBeforeBoldString[strBeforeBoldString.Length-1], label.Font) : new ABC();
			ABC TempABCAfterBoldStringBeg = (strAfterBoldString != string.Empty) ? MeasureDisplayCharWidth(graphics, strAfterBoldString[0], label.Font) : new ABC();

			MeasureDisplayCharWidth(graphics, SubsString[0], label.Font);
			MeasureDisplayCharWidth(graphics, SubsString[SubsString.Length-1], label.Font);

			ABC TempABCSubsStringBegBold = MeasureDisplayCharWidth(graphics, SubsString[0], newLabelBoldFont);
			ABC TempABCSubsStringEndBold = MeasureDisplayCharWidth(graphics, SubsString[SubsString.Length-1], newLabelBoldFont);

			float Centering = 0;

			// With text on both sides and no punctuation after, the bold substring is centred in
			// the space the regular substring and its padding occupy. Side bearings at the edges
			// are moved between the prefix and padding widths.
			if (strBeforeBoldString != string.Empty && strAfterBoldString != string.Empty && (v.IndexOf(strAfterBoldString[0]) == -1))
			{
				strBefBoldLength.Width -= TempABCBeforeBoldStringBeg.abcA;
				strBefBoldLength.Width -= TempABCBeforeBoldStringEnd.abcC;
				strSubstrPlusSpacesLength.Width += TempABCBeforeBoldStringEnd.abcC;

				if (strAfterBoldString != string.Empty && (v.IndexOf(strAfterBoldString[0]) == -1))
				{
					strSubstrPlusSpacesLength.Width += TempABCAfterBoldStringBeg.abcA;
				}

				SubsLengthBold.Width -= TempABCSubsStringBegBold.abcA;
				// Subtracts the magnitude of the last bold character's C width.
				SubsLengthBold.Width = SubsLengthBold.Width - ((TempABCSubsStringEndBold.abcC>=0)?TempABCSubsStringEndBold.abcC:-1 *  TempABCSubsStringEndBold.abcC);

				// Half the gap between the regular padded width and the bold width. For example,
				// 41 and 30 give 5.5.
				Centering = ((strSubstrPlusSpacesLength.Width - SubsLengthBold.Width) / 2.0f);

				int TempBeforeBoldStringBeg = (int)TempABCBeforeBoldStringBeg.abcB;
				int TempSubsStringEnd = (int)TempABCSubsStringEndBold.abcB;
				int TempAfterBoldStringBeg = (int)TempABCAfterBoldStringBeg.abcB;
				int TempSubsStringBeg = (int)TempABCSubsStringBegBold.abcB;

				// A half pixel is rounded up (5.5 becomes 6.0) only when the outer glyphs on the
				// left are wider than those on the right. Otherwise the later int cast truncates
				// it to 5.
				float Frac = (float)(Centering - (int)Centering);
				if (Frac != 0)
				{
					if (TempBeforeBoldStringBeg + TempSubsStringEnd > TempAfterBoldStringBeg + TempSubsStringBeg)
					{
						Centering += Frac;
					}
				}
			}
			else if (strAfterBoldString == string.Empty || v.IndexOf(strAfterBoldString[0]) > -1)
			{
				// At a line end or before punctuation, the bold substring is right-aligned. The
				// offset is the prefix plus the padded width, minus the regular substring and the
				// full width of the following character. It then takes 3 off when nothing follows
				// and adds MeasurementOptimization.
				strBefBoldLength.Width = strBefBoldLength.Width + strSubstrPlusSpacesLength.Width - strOfBoldLength.Width - (TempABCAfterBoldStringBeg.abcA + (int)TempABCAfterBoldStringBeg.abcB + TempABCAfterBoldStringBeg.abcC);

				if (strAfterBoldString == string.Empty)
				{
					strBefBoldLength.Width -= 3;
				}
				strBefBoldLength.Width += MeasurementOptimization;
			}

			labelBold.Visible = false;
			labelBold.Text = SubsString;
			labelBold.Location = label.Location;				
			// The top comes from the measured character range, one pixel higher.
			labelBold.Top = (int)texsizer.Y - 1;
			// Horizontally the overlay starts at the label's left plus the prefix width and the
			// centring offset.
			labelBold.Left += strBefBoldLength.Width + (int)Centering;
			LogTrace( labelBold.Left.ToString() + " - Label start position" );

			if (strBeforeBoldString == string.Empty || strAfterBoldString == string.Empty || v.IndexOf(strAfterBoldString[0]) > -1 || SpaceFixed)
			{
				// In the edge cases the overlay is clipped 2 pixels on the right, and one that
				// starts a line moves 1 pixel left.
				labelBold.Region = new Region(new Rectangle(0, 0, labelBold.Width-2, labelBold.Height));
				if (strBeforeBoldString == string.Empty)
					labelBold.Left -= 1;			
			}
			else
			{
				labelBold.Region = new Region(new Rectangle(0, 0, labelBold.Width, labelBold.Height));
			}
			labelBold.Visible = true;
			graphics.Dispose();
		}

		///<summary>Concatenates two labels by setting the 2nd label's location to the end of the first one.
		/// The 1st label should be one line only
		/// The locations are case-discriminative</summary>
		/// <param name="label1">Reference Label</param>
		/// <param name="label2">The Label whos location's set</param>
		

		public static void concatLabels(Label label1, Label label2)
		{
			Graphics graphics = label1.CreateGraphics();
			// Antialiased rendering changes the measured width, so it must be set before
			// measuring.
			graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
			string tempString = label1.Text;
			// The range covers every character except the last, so the measured width excludes the
			// final character.
			CharacterRange[] measureRanges = {
												 new CharacterRange(0, tempString.Length-1)
											 };
			
			StringFormat format1 = new StringFormat();
			// NoClip keeps the measured region from being cut to the layout rectangle.
			format1.FormatFlags = StringFormatFlags.NoClip;
			format1.SetMeasurableCharacterRanges(measureRanges);
			RectangleF layoutrect1 = new RectangleF(label1.Location, label1.Size);

			Region [] measureRgns1;
			
			measureRgns1 = graphics.MeasureCharacterRanges(tempString, label1.Font,layoutrect1,format1);
			
			RectangleF texsizer = measureRgns1[0].GetBounds(graphics);
			// The width does not depend on where the layout rectangle starts, so label2 begins at
			// label1's left edge plus the measured width.
			label2.Left = label1.Left + (int)texsizer.Width;
			graphics.Dispose();
		}

		/// <summary>
		/// Logical font description used to change the font quality.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public class LOGFONT
		{
			/// <summary>
			/// Field order and sizes follow the Win32 LOGFONT in sequential layout, so
			/// Font.ToLogFont can fill the object and Font.FromLogFont can read it.
			/// </summary>
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;
			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			/// <summary>
			/// Set to 3 (antialiased) by makeSubstringBold before the font is rebuilt.
			/// </summary>
			public byte lfQuality;
			public byte lfPitchAndFamily;
			/// <summary>
			/// The face name is stored inline as a fixed 32-character buffer.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName;
		}

		/// <summary>
		/// Widths of a character.
		/// </summary>
		public struct ABC
		{
			/// <summary>
			/// A and C are signed because glyphs may overhang; B is unsigned, so callers cast it to
			/// int before adding.
			/// </summary>
			public int abcA;
			public uint abcB;
			public int abcC;
		}

		/// <summary>
		/// Public struct that hold the dimensions of the text.
		/// </summary>
		public struct SIZE
		{
			/// <summary>
			/// Width and height in logical units, written by GetTextExtentPoint32.
			/// </summary>
			public int cx;
			public int cy;
		}
	}
}
