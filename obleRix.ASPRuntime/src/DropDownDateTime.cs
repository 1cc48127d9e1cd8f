/*
 * Renders a date-and-time picker as a row of drop-down lists chosen by DisplayFormat. The picked
 * parts (day, month, year, hour, minute, second and AM/PM) are kept in view state, where -1 or an
 * empty string means unset. CreateChildControls, run from Load, creates the lists and fills the
 * day, hour, minute, second and AM/PM items; BuildControl, run from Render, adds the month and
 * year items, selects the stored parts and copies styling. On postback LoadPostData reads each
 * child's posted value, maps 12-hour input to 24-hour and writes the Value string, whose setter
 * parses it back into the parts. A client script registered at Init keeps the day list matched to
 * the chosen month and year and toggles the lists with the optional checkbox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using System.Web.UI.HtmlControls;
using System.Globalization;
 
namespace PortalBuilder.ASP
{
	/// <summary>
	/// An ASP.net server control that displays a DropDownDateTime
	/// </summary>
	[
	DefaultProperty("Value"), 
	ToolboxData("<{0}:DropDownDateTime runat=server></{0}:DropDownDateTime>"), 
	Description("ASP.net DropDownDateTime control for selecting Date and Time from drop down boxes."),
	ValidationProperty("Value")]
	public class DropDownDateTime : WebControl, INamingContainer, IPostBackDataHandler, IEditFieldControl
	{
		/// <summary>
		/// Handlers are kept in the control's Events list under EventControlChanged and fire from
		/// RaisePostDataChangedEvent when LoadPostData reports a change.
		/// </summary>
		public event EventHandler Changed
		{
			add
			{
				Events.AddHandler(EventControlChanged, value);	
			}
			remove
			{
				Events.RemoveHandler(EventControlChanged, value);	
			}
		}
		/// <summary>
		/// Key object that identifies the Changed handlers in the Events list; it is compared by
		/// reference, so the add, remove and raise paths must all use this one static instance.
		/// </summary>
		private static readonly object EventControlChanged = new object();

		/// <summary>
		/// Creates every drop-down, but adds to Controls only those whose letter appears in
		/// DisplayFormat, in the order the letters appear, and outputs any other character as
		/// literal text. Each letter is handled once, so the rest of a run such as "yyyy" only
		/// decides padding or width. For "dd/MM/yyyy" the children are Day, "/", Month, "/", Year;
		/// the month and year items themselves are added later in BuildControl.
		/// </summary>
		protected override void CreateChildControls()
		{
			// These IDs are fixed because LoadPostData reads UniqueID + "$Day" and so on, and the
			// client script looks up ClientID + "_Day" and so on; renaming one breaks both.
			ddlboxDay = new DropDownList();       // Create the control
			ddlboxDay.ID = "Day";                   // Give your control a unique ID

			ddlboxMonth = new DropDownList();       // Create the control
			ddlboxMonth.ID = "Month";                   // Give your control a unique ID

			ddlboxYear = new DropDownList();       // Create the control
			ddlboxYear.ID = "Year";                   // Give your control a unique ID

			ddlboxMinute = new DropDownList();       // Create the control
			ddlboxMinute.ID = "Minute";                   // Give your control a unique ID

			ddlboxSecond = new DropDownList();       // Create the control
			ddlboxSecond.ID = "Second";                   // Give your control a unique ID

			ddlboxHour = new DropDownList();       // Create the control
			ddlboxHour.ID = "Hour";                   // Give your control a unique ID

			ddlboxAMPM = new DropDownList();       // Create the control
			ddlboxAMPM.ID = "AMPM";                   // Give your control a unique ID

			// These are flags so we don't have lots boxes when "hhmmss" is specified
			bool FirstH = true;
			bool FirstM = true;
			bool FirstS = true;
			// FirstT also turns false when an "H" is met, so a 24-hour format gets no AM/PM list
			// from a later "t".
			bool FirstT = true;
			bool FirstD = true;
			bool FirstMM = true;
			bool FirstY = true;

			// we need to work out what they have decided to display to the user

			if ( DisplayFormat.Length > 0 )
			{
				// Each position is read as one character; two- and four-letter runs are checked by
				// looking ahead, and the bounds tests keep Substring inside the string.
				for ( int i=0; i<DisplayFormat.Length; i++)
				{
					// if its "H" or "hh" then we need a Hour dropdownbox
					if ( DisplayFormat.Substring(i,1)=="H" || DisplayFormat.Substring(i,1)=="h" )
					{
						if	( FirstH )
						{
							// There is often a requirementto allow a blank value for hour, this can be entered easily, but affects the return date a lot,
							// its better to return null so a date validator doesn't get triggered etc.. rather than a random date!
							string BlankValue = "--";
							bool AddZero = false;
							int dvHour=12;
							int minvHour=1;
							// A doubled letter pads single digits: "hh" gives items "01" to "12"
							// whose values stay "1" to "12", so the posted value parses the same
							// either way.
							if (( i < DisplayFormat.Length-1 ) && ((DisplayFormat.Substring(i,2)=="HH")||(DisplayFormat.Substring(i,2)=="hh")))
							{
								AddZero=true;
							}
							
							// The blank item's value "-1" matches the unset marker of
							// SelectedHour, so posting it leads SelectedDateString to write a date
							// without a time.
							if ( AllowBlankTime )
							{
								ddlboxHour.Items.Add( new ListItem(BlankValue,"-1")); 
							}
								
							// Uppercase "H" is the 24-hour clock with items 0 to 23; lowercase "h"
							// keeps 1 to 12 and relies on an AM/PM list to tell morning from
							// afternoon.
							if ( DisplayFormat.Substring(i,1)=="H" )
							{
								dvHour=23;
								minvHour = 0;      
								FirstT = false;
							}
								
							for ( int s=minvHour; s<=dvHour; s++)
							{
								string FormatHour = s.ToString();
								if ( s<10 && AddZero == true )
									FormatHour = "0" + FormatHour;
								ddlboxHour.Items.Add( new ListItem(FormatHour,s.ToString()));       
							}
							Controls.Add(ddlboxHour); // add the control to the Controls collection
							FirstH=false;
						}
					}
					else if ( DisplayFormat.Substring(i,1)=="m" )
					{
						if	( FirstM )
						{
							bool AddZero = false;
							// Only lowercase "m" means minutes here; uppercase "M" goes to the
							// month branch below.
							if (( i < DisplayFormat.Length-1 ) && (DisplayFormat.Substring(i,2)=="mm"))
							{
								AddZero=true;
							}
							
							if ( AllowBlankTime )
							{
								ddlboxMinute.Items.Add( new ListItem("--","-1")); 
							}
								
							// Minutes and seconds both list 0 to 59, with the value left unpadded
							// whatever the text shows.
							for ( int s=0; s<60; s++)
							{
								string FormatMinute = s.ToString();
								if ( s<10 && AddZero == true )
									FormatMinute = "0" + FormatMinute;

								ddlboxMinute.Items.Add( new ListItem(FormatMinute,s.ToString()));       
							}
							Controls.Add(ddlboxMinute); // add the control to the Controls collection
							FirstM=false;
						}
					}
					else if ( DisplayFormat.Substring(i,1)=="s" )
					{
						if	( FirstS )
						{
							bool AddZero = false;
							if (( i < DisplayFormat.Length-1 ) && (DisplayFormat.Substring(i,2)=="ss"))
							{
								AddZero=true;
							}
							
							if ( AllowBlankTime )
							{
								ddlboxSecond.Items.Add( new ListItem("--","-1")); 
							}
								
							for ( int s=0; s<60; s++)
							{
								string FormatSecond = s.ToString();
								if ( s<10 && AddZero == true )
									FormatSecond = "0" + FormatSecond;

								ddlboxSecond.Items.Add(new ListItem(FormatSecond,s.ToString()));       
							}
							Controls.Add(ddlboxSecond); // add the control to the Controls collection
							FirstS=false;
						}
					}
					else if ( DisplayFormat.Substring(i,1)=="t" )
					{
						// its  an AMPM
						if	( FirstT )
						{
							if ( AllowBlankTime )
							{
								// The blank AM/PM item uses the value "--", which
								// SelectedDateString checks for to leave out the time.
								ddlboxAMPM.Items.Add( new ListItem("--","--")); 
							}
							// Items are added as text only, so their values are "AM" and "PM",
							// matching the invariant "tt" strings stored in SelectedAMPM.
							ddlboxAMPM.Items.Add("AM");       
							ddlboxAMPM.Items.Add("PM");       
							Controls.Add(ddlboxAMPM); // add the control to the Controls collection
							FirstT=false;
						}
					}
					else if ( DisplayFormat.Substring(i,1)=="y" )
					{
						if	( FirstY )
						{
							// Only "yyyy" switches on FullYear; any shorter run shows two-digit
							// years, and the year items are built in BuildControl from YearsBack
							// and YearsForward.
							if (( i <= DisplayFormat.Length-4 ) && (DisplayFormat.Substring(i,4)=="yyyy"))
							{
								FullYear=true;
							}				
							Controls.Add(ddlboxYear); // add the control to the Controls collection
							FirstY=false;
						}
					}
					else if ( DisplayFormat.Substring(i,1)=="M" )
					{
						if	( FirstMM )
						{
							// The longest run of "M" wins: "MMMM" shows full month names, "MMM"
							// abbreviations, and "MM" or a single "M" the padded number;
							// BuildControl uses MonthFormat to label the items.
							if (( i <= DisplayFormat.Length-4 ) && (DisplayFormat.Substring(i,4)=="MMMM") )
								MonthFormat = "MMMM";
							else if ( ( i <= DisplayFormat.Length-3 ) && (DisplayFormat.Substring(i,3)=="MMM" ))
								MonthFormat = "MMM";
							else if (( i <= DisplayFormat.Length-2 ) && (DisplayFormat.Substring(i,2)=="MM" ))
								MonthFormat = "MM";
							else if (( i < DisplayFormat.Length ) && (DisplayFormat.Substring(i,1)=="M" ))
								MonthFormat = "MM";
							Controls.Add(ddlboxMonth); // add the control to the Controls collection
							FirstMM=false;
						}
					}
					else if ( DisplayFormat.Substring(i,1)=="d" )
					{
						if	( FirstD )
						{
							// its a day
							bool AddZero = false;
							if (( i < DisplayFormat.Length-1 ) && (DisplayFormat.Substring(i,2)=="dd"))
							{
								AddZero=true;
							}
							// All 31 days are always listed; the client script trims the list to
							// the chosen month's length in the browser.
							for ( int Day=1; Day<32; Day++)
							{
								string FormatDay = Day.ToString();
								if ( Day<10 && AddZero == true )
									FormatDay = "0" + FormatDay;

								ddlboxDay.Items.Add( new ListItem(FormatDay,Day.ToString()));       
							}
							Controls.Add(ddlboxDay); // add the control to the Controls collection
							FirstD=false;
						}
					}
					else
					{
						// Separators and any letter not handled above are written as literal text
						// between the lists.
						Controls.Add(new LiteralControl(DisplayFormat.Substring(i,1))); // its not a valid type so just output it
					}
				}
			}

			// With neither an hour list nor an AM/PM list the hour defaults to 12, and a missing
			// minute or second list defaults to 0. A date-only format therefore still holds a full
			// time, and SelectedDateString takes its date-and-time branch. These writes go
			// straight to view state.
			if ( FirstH && FirstT )
			{
				SelectedHour = 12;
			}
			
			if ( FirstS )
			{
				SelectedSecond = 0;
			}
			if ( FirstM )
			{
				SelectedMinute = 0;
			}

			// Insert Check box for enableset status
			chkDate = new CheckBox();
			// The checkbox is created here but added to Controls only in BuildControl, and only
			// when EnableSet is on.
			chkDate.ID = "Checkbox";
			
			// AutoPostBack is set on every list, including ones not added to Controls, so any
			// change in the browser posts the form at once.
			if ( AutoPostBack )
			{
				ddlboxDay.AutoPostBack=true;
				ddlboxYear.AutoPostBack=true;
				ddlboxMonth.AutoPostBack=true;
				chkDate.AutoPostBack=true;
				ddlboxSecond.AutoPostBack=true;
				ddlboxMinute.AutoPostBack=true;
				ddlboxHour.AutoPostBack=true;
				ddlboxAMPM.AutoPostBack=true;
			}
		}
		/// <summary>
		/// Wires Init to register the client script and Load to build the child lists before Render
		/// runs.
		/// </summary>
		public DropDownDateTime()
		{
			// Setup Initial Control Values
			this.Load+=new EventHandler(this.DropDownDateTime_Load);				// Add an Event handler
			this.Init+=new EventHandler(this.DropDownDateTime_Init);
		}

		/// <summary>
		/// Runs on each Render: adds the checkbox, fills the month and year items, selects the
		/// stored parts and copies colour, font and CSS class onto the children. It switches the
		/// thread culture to Culture and restores it at the end, so month names and the number
		/// strings used for lookups follow that culture.
		/// </summary>
		private void BuildControl()
		{
			// Reset attributes
			if ( EnableSet == true )
			{
				// Add the checkbox and include a javascript onchange to it?
				chkDate.Checked = SetChecked;
				// Added here, after all the lists, so the checkbox renders last; its state decides
				// whether the lists start enabled.
				Controls.Add(chkDate);
				ddlboxYear.Enabled = SetChecked;
				ddlboxMonth.Enabled = SetChecked;
				ddlboxDay.Enabled = SetChecked;
				ddlboxSecond.Enabled = SetChecked;
				ddlboxMinute.Enabled = SetChecked;
				ddlboxHour.Enabled = SetChecked;
				ddlboxAMPM.Enabled = SetChecked;
			}
			
			// One reading of the clock serves both the current-date default and the year range, so
			// the two agree within a render.
			DateTime now = DateTime.Now;

			// Only a control with no day and no month yet picks up the current date and time;
			// setting Value also runs SetSelected, which parses the string back into the parts.
			if ( SelectCurrentDate && SelectedDay == -1 && SelectedMonth == -1 )
			{
				SelectedDay = now.Day;
				SelectedMonth = now.Month;
				SelectedYear = now.Year;				
				SelectedHour = now.Hour;
				SelectedMinute = now.Minute;
				SelectedSecond = now.Second;
				SelectedAMPM = now.ToString("tt",DateTimeFormatInfo.InvariantInfo); // Invariant nativly supported in .net 1.1 :)
				DateTimeFormatInfo fmt = new DateTimeFormatInfo();
				fmt.FullDateTimePattern  = DateFormat + TimeFormat;
				Value = now.ToString(DateFormat + TimeFormat, fmt );
			}

			// Each date list and the checkbox call the client ChangeOptionDays with ClientID,
			// which the script uses to find the children by ClientID + "_Day" and so on.
			ddlboxDay.Attributes.Add("onchange","ChangeOptionDays('" + ClientID + "','" + DateFormat + "');");
			ddlboxMonth.Attributes.Add("onchange","ChangeOptionDays('" + ClientID + "','" + DateFormat + "');");
			ddlboxYear.Attributes.Add("onchange","ChangeOptionDays('" + ClientID + "','" + DateFormat + "');");
			chkDate.Attributes.Add("onclick","ChangeOptionDays('" + ClientID + "','" + DateFormat + "');");
			
			// Insert Month dropdownbox
			CultureInfo c = Thread.CurrentThread.CurrentCulture;
			if ( Culture != null )
			{
				// Culture must be a name CultureInfo accepts, such as "fr-FR"; an unknown name
				// throws here, before the thread culture is changed.
				Thread.CurrentThread.CurrentCulture = new CultureInfo(Culture);
			}
			
			// Month items take their text from the first of each month in 2000 formatted with
			// MonthFormat, and the month number as value; with Culture "fr-FR" and "MMMM" the
			// first item reads "janvier" with value "1".
			for ( int s=1; s<13; s++)
			{
				DateTime DT = new DateTime(2000,s,1);		
				ddlboxMonth.Items.Add(new ListItem(DT.ToString(this.MonthFormat),s.ToString()));       
			}

			// Add Years to the dropdownbox
			if ( YearsBack>=0 ) // We need to loop from +ve to -ve years, normally -1 to +20 etc.. i.e. then start at -1 skips upto +20
			{
				for (int wYears = -YearsBack; wYears<=YearsForward; wYears++)
				{
					int year = now.Year + wYears;
					if (this.FullYear)
					{
						ddlboxYear.Items.Add(year.ToString());
					}
					else
					{
						// Two-digit mode shows characters 2 and 3 of the year, so "2024" shows
						// "24", while keeping the four-digit year as the value so posting and
						// selection still use full years.
						ddlboxYear.Items.Add(new ListItem(year.ToString().Substring(2,2), year.ToString()));
					}
				}
			}
			else
			{
				// A negative YearsBack runs the other way: with YearsBack -5 and YearsForward 2 in
				// 2024, wYears runs from 2 to 5 and the list holds 2022 down to 2019.
				for (int wYears = YearsForward; wYears<=-YearsBack; wYears++) // We need to loop from -ve to +ve years
				{
					int year = now.Year - wYears; // So we subtract a -ve number so we get a +ve result..
					if (this.FullYear)
					{
						ddlboxYear.Items.Add(year.ToString());
					}
					else
					{
						ddlboxYear.Items.Add(new ListItem(year.ToString().Substring(2,2), year.ToString()));
					}
				}
			}
			// Selection is by value, so a stored year outside the listed range leaves the list's
			// current selection as it is.
			if ( SelectedYear>0 )
			{
				string SelectedYears = SelectedYear.ToString(CultureInfo.CurrentCulture);
				if (ddlboxYear.Items.FindByValue(SelectedYears)!=null)
				{
					ddlboxYear.ClearSelection();
					ddlboxYear.Items.FindByValue(SelectedYears).Selected = true;
				}
			}
			if ( SelectedMonth>0 )
			{
				string SelectedMonths = SelectedMonth.ToString(CultureInfo.CurrentCulture);
				if (ddlboxMonth.Items.FindByValue(SelectedMonths)!=null)
				{
					ddlboxMonth.ClearSelection();
					ddlboxMonth.Items.FindByValue(SelectedMonths).Selected = true;
				}
			}
			
			if ( SelectedDay>0 )
			{
				string SelectedDays = SelectedDay.ToString(CultureInfo.CurrentCulture);
				if (ddlboxDay.Items.FindByValue(SelectedDays)!=null)
				{
					ddlboxDay.ClearSelection();
					ddlboxDay.Items.FindByValue(SelectedDays).Selected = true;
				}
			}

			// When an AM/PM list exists, the stored 24-hour value is turned into its 12-hour item:
			// hour 16 with "PM" selects "4", hour 0 with "AM" selects "12", and hour 12 stays 12.
			if ( SelectedHour > -1 )
			{
				int SelectedH = SelectedHour;
				if (ddlboxAMPM.Items.Count>0)
				{
					// 12hr clock mode
					if ((SelectedAMPM=="PM")&&(SelectedH>12))
					{
						SelectedH = SelectedH-12;
					}
					if ((SelectedAMPM=="AM")&&(SelectedH==0))
					{
						SelectedH=12;
					}
				}

				if (ddlboxHour.Items.FindByValue(SelectedH.ToString())!=null)
				{
					ddlboxHour.ClearSelection();
					ddlboxHour.Items.FindByValue(SelectedH.ToString()).Selected = true;
				}
			}
			
			// A stored -1 from the blank item fails this test, so the list keeps its current
			// selection.
			if ( SelectedMinute >= 0 )
			{
				// Not defined a mandatory miniute value goes here
				if (ddlboxMinute.Items.FindByValue(SelectedMinute.ToString())!=null)
				{
					ddlboxMinute.ClearSelection();
					ddlboxMinute.Items.FindByValue(SelectedMinute.ToString()).Selected = true;
				}
			}

			if ( SelectedSecond >= 0 )
			{
				// Not defined a mandatory second value goes here
				if (ddlboxSecond.Items.FindByValue(SelectedSecond.ToString())!=null)
				{
					ddlboxSecond.ClearSelection();
					ddlboxSecond.Items.FindByValue(SelectedSecond.ToString()).Selected = true;
				}
			}

			// The AM/PM value is looked up as stored, so "AM", "PM" or "--" selects the matching
			// item.
			if ( SelectedAMPM.Length > 0 )
			{
				if (ddlboxAMPM.Items.FindByValue(SelectedAMPM.ToString())!=null)
				{
					ddlboxAMPM.ClearSelection();
					ddlboxAMPM.Items.FindByValue(SelectedAMPM.ToString()).Selected = true;
				}
			}

			// Set the Velaues Values..
			
			ddlboxYear.ForeColor=ForeColor;
			ddlboxDay.ForeColor=ForeColor;
			ddlboxMonth.ForeColor=ForeColor;
			ddlboxHour.ForeColor=ForeColor;
			ddlboxMinute.ForeColor=ForeColor;
			ddlboxSecond.ForeColor=ForeColor;
			ddlboxAMPM.ForeColor=ForeColor;
			chkDate.ForeColor=ForeColor;

			ddlboxYear.BackColor=BackColor;
			ddlboxDay.BackColor=BackColor;
			ddlboxMonth.BackColor=BackColor;
			ddlboxHour.BackColor=BackColor;
			ddlboxMinute.BackColor=BackColor;
			ddlboxSecond.BackColor=BackColor;
			ddlboxAMPM.BackColor=BackColor;
			chkDate.BackColor=BackColor;

			ddlboxYear.Font.Names =Font.Names;
			ddlboxDay.Font.Names =Font.Names;
			ddlboxMonth.Font.Names =Font.Names;
			ddlboxHour.Font.Names =Font.Names;
			ddlboxMinute.Font.Names =Font.Names;
			ddlboxSecond.Font.Names =Font.Names;
			ddlboxAMPM.Font.Names =Font.Names;
			chkDate.Font.Names =Font.Names;

			ddlboxYear.CssClass=CssClass;
			ddlboxDay.CssClass=CssClass;
			ddlboxMonth.CssClass=CssClass;
			ddlboxHour.CssClass=CssClass;
			ddlboxMinute.CssClass=CssClass;
			ddlboxSecond.CssClass=CssClass;
			ddlboxAMPM.CssClass=CssClass;
			chkDate.CssClass=CssClass;
			// Restores the culture saved before the switch, so later code on this thread sees the
			// request's own culture again.
			Thread.CurrentThread.CurrentCulture = c;
		}

		private void DropDownDateTime_Init(object sender,EventArgs e)
		{
            // The script defines nDM, which gives a month's day count (February has 29 whenever
            // the year divides by 4), and ChangeOptionDays. ChangeOptionDays finds the children by
            // ClientID + "_Hour" and so on, trims or appends day options to match, pulls the
            // selected day back inside the range, and disables the lists while the checkbox is
            // unchecked. For example, choosing February 2023 with day 31 selected gives nDM 28,
            // drops the last three options and selects day 28.
            if (!this.Page.ClientScript.IsClientScriptBlockRegistered("DropDownDateTimeScript"))
			{
				// Output a client side script to update the dropdownboxes
				
				string MyScript = "\r\nfunction nDM(wM, wY)"
					+ "{var nDM=31;if (wM==4||wM==6||wM==9||wM==11) nDM=30;if (wM==2 && (wY/4) !=Math.floor(wY/4)) nDM=28;"
					+ "if (wM==2 && (wY/4)==Math.floor(wY/4)) nDM=29;return nDM;};function ChangeOptionDays(w, DateFormat){if (document.getElementById)"
					+ "{oH=document.getElementById(w+'_Hour');oMi=document.getElementById(w+'_Minute');oS=document.getElementById(w+'_Second');"
					+ "oAP=document.getElementById(w+'_AMPM');oD=document.getElementById(w+'_Day');oM=document.getElementById(w+'_Month');"
					+ "oY=document.getElementById(w+'_Year');CheckBoxObject=document.getElementById(w+'_Checkbox');}"
					+ " else if (document.layers){oH=document.layers[w+'_Hour'];oMi=document.layers[w+'_Minute'];"
					+ "oS=document.layers[w+'_Second'];oAP=document.layers[w+'_AMPM'];oD=document.layers[w+'_Day'];oM=document.layers[w+'_Month'];"
					+ "oY=document.layers[w+'_Year'];CheckBoxObject=document.layers[w+'_Checkbox'];} else if (document.all)"
					+ "{oH=document.all[w+'_Hour'];oMi=document.all[w+'_Minute'];oS=document.all[w+'_Second'];oAP=document.all[w+'_AMPM'];"
					+ "oD=document.all[w+'_Day'];oM=document.all[w+'_Month'];oY=document.all[w+'_Year'];CheckBoxObject=document.all[w+'_Checkbox'];} "
					+ "var D=oD[oD.selectedIndex].value;var M=oM[oM.selectedIndex].value;var Y=oY[oY.selectedIndex].value;dfts=nDM(M, Y);cdis=oD.length; "
					+ "\tif (cdis>dfts){if (oD.selectedIndex>=dfts) oD.selectedIndex=(dfts-1);"
					+ "for (i=0;i<(cdis-dfts);i++){oD.options[oD.options.length - 1]=null;}}; "
					+ "if (dfts>cdis){for (i=0;i<(dfts-cdis);i++){NewOption=new Option(oD.options.length+1);oD.add(NewOption);}};"
					+ "if (oD.selectedIndex<0) oD.selectedIndex==0; "
					+ "if (CheckBoxObject)\t{oD.disabled=!CheckBoxObject.checked;oM.disabled=!CheckBoxObject.checked;oY.disabled=!CheckBoxObject.checked;"
					+ "if (oH) oH.disabled=!CheckBoxObject.checked;if (oMi) oMi.disabled=!CheckBoxObject.checked;if (oS) oS.disabled=!CheckBoxObject.checked;"
					+ "if (oAP) oAP.disabled=!CheckBoxObject.checked;}}";

                // ClientScript keeps one block per type and key, so many pickers on a page still
                // emit the functions once.
                this.Page.ClientScript.RegisterClientScriptBlock(typeof(DropDownDateTime), "DropDownDateTimeControl", MyScript, true);
			}
		}

		/// <summary>
		/// Building the children at Load means the lists exist when Render calls BuildControl.
		/// </summary>
		private void DropDownDateTime_Load(object sender,EventArgs e)
		{
			// Make sure that the controls exist:
			EnsureChildControls();
		}

		/// <summary>
		/// The page calls this on postback because the hidden input written in Render posts under
		/// UniqueID; each child's value is read under UniqueID + "$" + its ID. It returns true when
		/// the checkbox or any part changed, which makes the page call RaisePostDataChangedEvent.
		/// </summary>
		public virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			// Use the postbackCollection instead of Request.Form[name]
			bool DateHasChanged = false;
			int NewSelectedSecond = 0;
			int NewSelectedMinute = 0;
			int NewSelectedHour = 0;
			int NewSelectedDay = 0;
			int NewSelectedMonth = 0;
			int NewSelectedYear = 0;
			// Check the Checkbox first..
			int SelectedH = SelectedHour; // we need to do 12hr clock mapping before saving!

			// An unchecked box posts nothing, so the lookup gives null, which passes the != ""
			// test and is not "on", and SetChecked becomes false; the same happens when no
			// checkbox was rendered.
			if ( postCollection[this.UniqueID.ToString()+"$Checkbox"] != "" )
			{
				if ( postCollection[this.UniqueID.ToString()+"$Checkbox"] == "on" )  // time to turn it on
				{
					if ( SetChecked == false ) { DateHasChanged = true; }  // check it was off before changing form state..
					SetChecked = true;
					
				} 
				else
				{
					if ( SetChecked == true ) { DateHasChanged = true; }   // check it was on before changing form state..
					SetChecked = false;
				}
			}

			// With EnableSet off the parts are always read; with it on they are read only while
			// the box is checked, so an unchecked picker keeps its previous parts.
			if (( SetChecked == true )||( EnableSet == false)) // only save the date if SetChecked is on!
			{
				// Dont update the value now, Save Time values
				string SecondString = postCollection[this.UniqueID.ToString()+"$Second"];
				if (( SecondString != "" ) && ( SecondString != null ))
				{				
					// Int32.Parse accepts the blank item's "-1", which marks the part unset; a
					// value that is not a number throws FormatException, which is not caught here.
					NewSelectedSecond = Int32.Parse (SecondString);
					if ( NewSelectedSecond !=  SelectedSecond  )
					{	
						SelectedSecond = NewSelectedSecond;
						DateHasChanged = true;
					}
				}

				string MinuteString = postCollection[this.UniqueID.ToString()+"$Minute"];
				if (( MinuteString != "" ) && ( MinuteString != null ))
				{				
					NewSelectedMinute = Int32.Parse (MinuteString);
					if ( NewSelectedMinute !=  SelectedMinute  )
					{	
						SelectedMinute = NewSelectedMinute;
						DateHasChanged = true;
					}
				}

				string HourString = postCollection[this.UniqueID.ToString()+"$Hour"];
				if (( HourString != "" ) && ( HourString != null ))
				{				
					NewSelectedHour = Int32.Parse (HourString);
					// In 12-hour mode the list posts 4 for a stored 16, so a difference of exactly
					// 12 is not counted as a change while SelectedAMPM is set; the AM/PM
					// comparison below catches a real switch between morning and afternoon.
					if ( NewSelectedHour !=  SelectedHour  )
					{	
						// We need a additional test here as 4Pm = 16!!!
						// We have to compare 24/12HR clock'
						if ((SelectedAMPM == "") || (( SelectedHour != NewSelectedHour+12 )&&( NewSelectedHour != SelectedHour+12 )))
						{
							DateHasChanged = true;
						}
						// The posted 12-hour number is stored as is; SelectedH, copied next,
						// carries the 24-hour value into SelectedDateString.
						SelectedHour = NewSelectedHour;
					}
				}
				SelectedH = SelectedHour; // we need to do 12hr clock mapping before saving!

				string DayString = postCollection[this.UniqueID.ToString()+"$Day"];
				if (( DayString != "" ) && ( DayString != null ))
				{				
					NewSelectedDay = Int32.Parse (DayString);
					if ( NewSelectedDay !=  SelectedDay  )
					{	
						SelectedDay = NewSelectedDay;
						DateHasChanged = true;
					}
				}

				string MonthString = postCollection[this.UniqueID.ToString()+"$Month"];
				if (( MonthString != "" ) && ( MonthString != null ))
				{				
					NewSelectedMonth = Int32.Parse (MonthString);
					if ( NewSelectedMonth !=  SelectedMonth  )
					{	
						SelectedMonth = NewSelectedMonth;
						DateHasChanged = true;
					}
				}

				string YearString = postCollection[this.UniqueID.ToString()+"$Year"];
				if (( YearString != "" ) && ( YearString != null ))
				{				
					NewSelectedYear = Int32.Parse (YearString);
					if ( NewSelectedYear !=  SelectedYear  )
					{	
						SelectedYear = NewSelectedYear;
						DateHasChanged = true;
					}
				}

				// Do AMpm Box last..
				string AMPMString = postCollection[this.UniqueID.ToString()+"$AMPM"];
				// AM/PM is read last because it converts SelectedH, which must already hold the
				// posted hour: 4 with "PM" becomes 16, 12 with "AM" becomes 0, and 12 with "PM"
				// stays 12.
				if (( AMPMString != "" ) && ( AMPMString != null ))
				{				
					if ( AMPMString != SelectedAMPM  )
					{	
						SelectedAMPM = AMPMString;
						DateHasChanged = true;
					}

					// Now map times with AMPM to 24hour clock
					if ( AMPMString== "PM" && SelectedH<12 )
					{
						SelectedH += 12;
					}
					if ( AMPMString== "AM" && SelectedH == 12 )
					{
						SelectedH = 0;
					}
				}
			}
			try
			{
				// Writing Value runs SetSelected, which parses the new string and overwrites the
				// parts, so SelectedHour ends up in 24-hour form. An "Invalid" result fails both
				// parses there, which leaves the posted parts and sets IsValidDateTime to false.
				Value = SelectedDateString(SelectedH); // Save the Date!
			}
			catch ( Exception ex )
			{
                // An exception from storing the value is written into the response together with
                // the year, month and EnableSet, and the method still returns its change flag.
                HttpContext.Current.Response.Write("Postback Error:" + ex.Message + " Year:" + SelectedYear + " Month:" + SelectedMonth + " EnableSet:" + EnableSet.ToString() + "<BR/>");
			}
			return DateHasChanged;
		}

		/// <summary>
		/// OnChange and OnChanged both invoke the same Changed handlers; RaisePostDataChangedEvent
		/// goes through OnChange.
		/// </summary>
		protected virtual void OnChange(EventArgs e)
		{
            EventHandler myHandler = (EventHandler)Events[EventControlChanged];
			if (myHandler != null) myHandler(this, e);
		}

		protected virtual void OnChanged(EventArgs e)
		{
            EventHandler myHandler = (EventHandler)Events[EventControlChanged];
			if (myHandler != null) myHandler(this, e);
		}

		public virtual void RaisePostDataChangedEvent()
		{
			OnChange(EventArgs.Empty);
		}

		/// <summary>
		/// Writes a hidden input named UniqueID with the current Value ahead of the control's own
		/// tag and children; that posted input is what brings LoadPostData back on the next
		/// postback. BuildControl runs first so the children carry this request's items and
		/// selections.
		/// </summary>
		protected override void  Render(HtmlTextWriter output)
		{
			BuildControl();
			EnsureChildControls();

			output.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			
			// A picker whose checkbox is shown but unchecked posts an empty value, the same empty
			// string the Value getter returns in that state.
			if ( EnableSet == true && SetChecked == false) // Don't return a value
			{
				output.AddAttribute(HtmlTextWriterAttribute.Value, ""); // No Date = ""				
			}
			else
			{
				output.AddAttribute(HtmlTextWriterAttribute.Value, this.Value.ToString());				
			}
			output.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			output.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			output.RenderBeginTag(HtmlTextWriterTag.Input);
			output.RenderEndTag();
			base.Render(output);
		}

		/// <summary>
		/// Builds the Value string from the parts, using ParseHour as the hour so the 24-hour
		/// mapping from LoadPostData applies. With DateFormat "dd/MM/yyyy", TimeFormat " HH:mm" and
		/// parts 5, 3, 2024, hour 16, minute 7, the result is "05/03/2024 16:07".
		/// </summary>
		private string SelectedDateString( int ParseHour ) // we need to check AMPM Status
		{
			if ((EnableSet == true ) && ( SelectedYear == -1 ) && ( SelectedMonth == -1 ) && ( SelectedDay == -1 ))
			{
				// Im using null to say rather than a a Date of 01/01/0001
				return null;
			}
			try{
				// A new DateTimeFormatInfo is culture-independent, so patterns such as "MMM" come
				// out in the invariant English form whatever Culture says.
				DateTimeFormatInfo fmt = new DateTimeFormatInfo();
				fmt.FullDateTimePattern  = DateFormat;
				DateTime selectedDate;
				// first set dateformat to short if not set
				if ( SelectedHour == -1 || SelectedMinute == -1 || SelectedSecond == -1 || SelectedAMPM == "--")
				{
					// Any unset time part or the blank AM/PM item drops the time, so the string
					// follows DateFormat alone, which ParseStoredValue also accepts.
					selectedDate = new DateTime(SelectedYear,SelectedMonth, SelectedDay);
					return selectedDate.ToString(DateFormat, fmt );
				}
				else				
				{
					selectedDate = new DateTime(SelectedYear,SelectedMonth, SelectedDay, ParseHour, SelectedMinute, SelectedSecond);
					return selectedDate.ToString(DateFormat + TimeFormat, fmt );
				}
			}
			catch 
			{
				// The DateTime constructor throws for impossible parts, such as day 31 in April or
				// a -1 part, and "Invalid" is returned instead.
				return "Invalid";				
			}
		}

		/// <summary>
		/// Makes the same choice as SelectedDateString but returns a DateTime and uses SelectedHour
		/// directly, which holds the 24-hour value after SetSelected; date parts still at -1 make
		/// the constructor throw ArgumentOutOfRangeException.
		/// </summary>
		private DateTime SelectedDateTime()
		{
			DateTimeFormatInfo fmt = new DateTimeFormatInfo();
			fmt.FullDateTimePattern  = DateFormat;
			// first set dateformat to short if not set
			if ( SelectedHour == -1 || SelectedMinute == -1 || SelectedSecond == -1 || SelectedAMPM == "--")
			{
				return new DateTime(SelectedYear,SelectedMonth,SelectedDay);
			}
			else				
			{
				return new DateTime(SelectedYear,SelectedMonth, SelectedDay, SelectedHour, SelectedMinute, SelectedSecond);
			}
		}

		/// <summary>
		/// Splits a stored string into the Selected* parts, parsing it with DateFormat + TimeFormat
		/// (or DateFormat) as SelectedDateString writes it, and falling back to DateTime.Parse.
		/// </summary>
		private void SetSelected(string StoredValue)
		{
			// Set internal representations from DateTime
			DateTimeFormatInfo fmt = new DateTimeFormatInfo();
			fmt.FullDateTimePattern  = DateFormat + TimeFormat;
			try
			{
				// A null value keeps the current parts unless SelectCurrentDate is on, and in both
				// cases counts as valid.
				if (StoredValue == null)
				{
					// A null value gets get today if selectcurrentdate=true
					if (SelectCurrentDate == true )
					{
						DateTime now = DateTime.Now;

						SelectedDay = now.Day;
						SelectedMonth = now.Month;
						SelectedYear = now.Year;
				
						SelectedHour = now.Hour;
						SelectedMinute = now.Minute;
						SelectedSecond = now.Second;
						SelectedAMPM = now.ToString("tt",DateTimeFormatInfo.InvariantInfo);
					}
				}
				else
				{
					DateTime dtStoredValue = new DateTime();
					dtStoredValue = ParseStoredValue(StoredValue);
					SelectedDay = dtStoredValue.Day;
					SelectedMonth = dtStoredValue.Month;
					SelectedYear = dtStoredValue.Year;
					// The AM/PM marker comes from the invariant "tt" pattern, so it is "AM" or
					// "PM" and matches the AM/PM list items.
					SelectedAMPM = dtStoredValue.ToString("tt",DateTimeFormatInfo.InvariantInfo);
					SelectedHour = dtStoredValue.Hour;
					SelectedMinute = dtStoredValue.Minute;
					SelectedSecond = dtStoredValue.Second;
				}
				IsValidDateTime = true;
			}
			catch
			{
				// The fallback runs the same parse again and copies only the date parts; if that
				// also fails, IsValidDateTime becomes false and the parts keep their old values.
				try
				{
					DateTime dtStoredValue = new DateTime();
					dtStoredValue = ParseStoredValue(StoredValue);
					SelectedDay = dtStoredValue.Day;
					SelectedMonth = dtStoredValue.Month;
					SelectedYear = dtStoredValue.Year;
					IsValidDateTime = true;
				}
				catch
				{
					IsValidDateTime = false;
				}
			}
		}
		/// <summary>
		/// Tries the exact patterns DateFormat + TimeFormat, then DateFormat alone, with
		/// culture-independent names and surrounding white space allowed. Anything else goes to
		/// DateTime.Parse under the thread culture, which throws FormatException for text such as
		/// "" or "Invalid".
		/// </summary>
		private DateTime ParseStoredValue(string StoredValue)
		{
			DateTime result;
			DateTimeFormatInfo fmt = new DateTimeFormatInfo();
			if (DateTime.TryParseExact(StoredValue, new string[] { DateFormat + TimeFormat, DateFormat }, fmt, DateTimeStyles.AllowWhiteSpaces, out result))
			{
				return result;
			}
			return DateTime.Parse(StoredValue);
		}
		#region properties
		/// <summary>
		/// Read-only; it is computed from the parts on each access by SelectedDateTime, so it
		/// throws whenever that does.
		/// </summary>
		[
		Bindable(true), 
		Category("Output"), 
		DefaultValue(-1), 
		Description("The DateTime value of the control.")
		]
		public DateTime SelectedDate
		{
			get
			{
				return SelectedDateTime();
			}
		}
		[
		Bindable(true), 
		Category("Appearance"), 
		DefaultValue(-1), 
		Description("Specifies the date language, example en-GB for english, fr-FR for french etc.. If this is not set the server culture is taken.")
		]
		public string Culture
		{
			get
			{
				return _Culture;
			}
			// The setter calls ToLower on the value, so null is not accepted; "auto" with no
			// Accept-Language header stores null, which BuildControl treats as no culture switch.
			set
			{	
				// "auto" stores the first language of the Accept-Language header, without its weight,
				// e.g. "en-GB" from "en-GB,en;q=0.8".
				if (value.ToLower() == "auto") // mapp to server accept-language
				{
					string lang = HttpContext.Current.Request.ServerVariables["HTTP_ACCEPT_LANGUAGE"];
					_Culture = (lang == null) ? null : lang.Split(',')[0].Split(';')[0].Trim();
				}
				else
				{
					_Culture = value;
				}
			}
		}
		/// <summary>
		/// A plain field rather than a view-state entry, so it lasts only for the current request.
		/// </summary>
		private string _Culture;

		[
		Bindable(true), 
		Category("Output"), 
		DefaultValue(-1), 
		Description("Specifies the time format output dd/MM/yyyy MM-dd-yyyy etc.. If this is not set then the server date format is taken. Please note MMM ddd MMMM dddd are not valid!!")
		]
		public string DateFormat
		{
			get
			{
                string strKey = (string)ViewState["DateFormat"];
				if( strKey == null )
				{
					return _DateFormat;
				}
				else
				{
					return strKey;
				}
			}
			set
			{
				_DateFormat = value;
				ViewState["DateFormat"] = value;
			}
		}
        /// <summary>
        /// Taken once at construction from the culture current at that moment; under en-US this is
        /// "M/d/yyyy".
        /// </summary>
        private string _DateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
		[
		Bindable(true), 
		Category("Appearance"), 
		DefaultValue(-1), 
		Description("Specifies the Display format, If this is not set then the server date format is taken.")
		]
		public string  DisplayFormat
		{
			// Falls back to the _DateFormat field rather than DateFormat's view-state entry, so
			// list layout and value format share a default.
			get
			{
				string strKey = (string)ViewState["DisplayFormat"];
				if( strKey == null )
				{
					return _DateFormat;
				}
				else
				{
					return strKey;
				}
			}
			set
			{
				ViewState["DisplayFormat"] = value;
			}
		}
		[
		Bindable(true), 
		Category("Behavior"), 
		DefaultValue(-1), 
		Description("The control use the current date when not value is given")
		]
		public bool SelectCurrentDate
		{
			get
			{
				return _SelectCurrentDate;			
			}
			set
			{
				_SelectCurrentDate = value;
			}
		}
		private bool _SelectCurrentDate = true;
		[
		Bindable(true), 
		Category("Behavior"), 
		DefaultValue(-1), 
		Description("Whether the control allows a blank time")
		]
		public bool AllowBlankTime
		{
			get
			{
				return _AllowBlankTime;			
			}
			set
			{
				_AllowBlankTime = value;
			}
		}
		private bool _AllowBlankTime;

		[
		Bindable(true), 
		Category("Appearance"), 
		DefaultValue(0), 
		Description("Specifies a number of years from the current year. Value can also be negative")
		]
		public int YearsBack
		{
			get
			{
				// Convert.ToInt16 reads a missing entry as 0, and 0 falls back to the field; a
				// stored value outside the Int16 range makes it throw OverflowException.
				int strKey = Convert.ToInt16(ViewState["YearsBack"]);
				if( strKey == 0)
				{
					return _YearsBack;
				}
				else
				{
					return strKey;
				}
			}
			set
			{
				_YearsBack = value;
				ViewState["YearsBack"] = value;
			}
		}
		private int _YearsBack=0;
		[
		Bindable(true), 
		Category("Appearance"), 
		DefaultValue(0), 
		Description("Specifies a number of years from the current year. Value can also be negative")
		]
		public int YearsForward
		{
			// Follows the same rules as YearsBack: a missing or 0 entry falls back to the field.
			get
			{
				// Get years from ViewState
				int strKey = Convert.ToInt16(ViewState["YearsForward"]);
				if( strKey == 0)
				{
					return _YearsForward;
				}
				else
				{
					return strKey;
				}
			}
			set
			{
				_YearsForward = value;
				ViewState["YearsForward"] = value;
			}
		}
		private int _YearsForward=0;

		[
		Bindable(true), 
		Category("Output"), 
		DefaultValue(-1), 
		Description("The output value of the control.")
		]
		public string Value
		{
			// A stored value is hidden while the checkbox is shown and unchecked, and a missing
			// one reads as the empty string, never null.
			get
			{
				string strKey = (string)ViewState["Value"];
				if( strKey != null && ( SetChecked == true || EnableSet == false ))
				{
					return strKey;
				}
				else
				{
					return string.Empty;
				}
			}
			// SetSelected runs before the string is stored; it updates the parts when the string
			// parses and sets IsValidDateTime to show whether it did.
			set
			{
				SetSelected(value);
				ViewState["Value"] = value;
			}
		}
		[
		Bindable(true), 
		Category("Output"), 
		DefaultValue(-1), 
		Description("Specifies the time format, If this is not set then the server date format is taken.")
		]
		public string TimeFormat
		{
			get
			{
				string strKey = (string)ViewState["TimeFormat"];
				if( strKey == null )
				{
					return _TimeFormat;
				}
				else
				{
					return strKey;
				}
			}
			set
			{
				_TimeFormat = value;
				ViewState["TimeFormat"] = value;
			}
		}
        /// <summary>
        /// The leading space lets DateFormat + TimeFormat read as one pattern, as in "dd/MM/yyyy" +
        /// " HH:mm"; a TimeFormat set without a leading space runs straight into the date.
        /// </summary>
        private string _TimeFormat = " " + Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;

		[
		Bindable(true), 
		Category("Behavior"), 
		DefaultValue(false), 
		Description("Enables a checkbox to activate the date dropdownlists, if the checkbox is not set then the date is blank!!!")
		]
		public bool EnableSet
		{
			// Kept in view state with a default of false; when true, a checkbox gates the lists,
			// the hidden value and the Value getter.
			get
			{
				if( ViewState["EnableSet"] == null )
				{
					return false;
				}
				else
				{
					return (bool) ViewState["EnableSet"];
				}
			}
			set
			{
				ViewState["EnableSet"] = value;
			}
		}
		[
		Bindable(true), 
		Category("Behavior"), 
		DefaultValue(false), 
		Description("Sets checkbox when its enabled")
		]
		public bool SetChecked
		{
			// Holds the checkbox state, set by the page or by LoadPostData from the posted
			// checkbox; defaults to false.
			get
			{
				if( ViewState["SetChecked"] == null )
				{
					return false;
				}
				else
				{
					return (bool) ViewState["SetChecked"];
				}
			}
			set
			{
				ViewState["SetChecked"] = value;
			}
		}
		[
		Bindable(true), 
		Category("Behavior"), 
		DefaultValue(false), 
		Description("AutoPostBack")
		]
		public bool AutoPostBack
		{
			// Read only in CreateChildControls, where it is copied onto every child list and the
			// checkbox.
			get
			{
				return _AutoPostBack;
			}
			set
			{
				_AutoPostBack = value;
			}
		}
		private bool _AutoPostBack;
		/// <summary>
		/// Each part lives in view state so it survives postbacks; -1 means unset, matching the
		/// blank list items and the checks in BuildControl and SelectedDateString.
		/// </summary>
		private int SelectedDay
		{
			get
			{

				if( ViewState["SelectedDay"] == null )
				{
					return -1;
				}
				else
				{
					return (int) ViewState["SelectedDay"];
				}
			}
			set
			{
				ViewState["SelectedDay"] = value;
			}
		}
		private int SelectedMonth
		{
			get
			{
				if( ViewState["SelectedMonth"] == null )
				{
					return -1;
				}
				else
				{
					return (int) ViewState["SelectedMonth"];
				}
			}
			set
			{
				ViewState["SelectedMonth"] = value;
			}
		}
		private int SelectedYear
		{
			get
			{
				if( ViewState["SelectedYear"] == null )
				{
					return -1;
				}
				else
				{
					return (int) ViewState["SelectedYear"];
				}
			}
			set
			{
				ViewState["SelectedYear"] = value;
			}
		}
		private string SelectedTime
		{
			get
			{
				string strKey = (string)ViewState["SelectedTime"];
				if( strKey == null )
				{
					return string.Empty;
				}
				else
				{
					return strKey;
				}
			}
			set
			{
				ViewState["SelectedTime"] = value;
			}
		}
		private int SelectedHour
		{
			get
			{
				if( ViewState["SelectedHour"] == null )
				{
					return -1;
				}
				else
				{
					return (int) ViewState["SelectedHour"];
				}
			}
			set
			{
				ViewState["SelectedHour"] = value;
			}
		}
		private int SelectedMinute
		{
			get
			{
				if( ViewState["SelectedMinute"] == null )
				{
					return -1;
				}
				else
				{
					return (int) ViewState["SelectedMinute"];
				}
			}
			set
			{
				ViewState["SelectedMinute"] = value;
			}
		}
		private int SelectedSecond
		{
			get
			{
				if( ViewState["SelectedSecond"] == null )
				{
					return -1;
				}
				else
				{
					return (int) ViewState["SelectedSecond"];
				}
			}
			set
			{
				ViewState["SelectedSecond"] = value;
			}
		}
		/// <summary>
		/// Empty when unset, "AM" or "PM" after parsing, or "--" when the blank item was posted,
		/// which SelectedDateString treats as no time.
		/// </summary>
		private string SelectedAMPM
		{
			get
			{
				string strKey = (string)ViewState["SelectedAMPM"];
				if( strKey == null )
				{
					return string.Empty;
				}
				else
				{
					return strKey;
				}
			}
			set
			{
				ViewState["SelectedAMPM"] = value;
			}
		}

		#endregion
		// Internal Variables..
		// Control Definitions:
		private DropDownList ddlboxDay;
		private DropDownList ddlboxMonth;
		private DropDownList ddlboxYear;
		private DropDownList ddlboxHour;
		private DropDownList ddlboxMinute;
		private DropDownList ddlboxSecond;
		private DropDownList ddlboxAMPM;
		private CheckBox chkDate;
		/// <summary>
		/// Set in CreateChildControls from a "yyyy" run and read by BuildControl when it labels the
		/// year items.
		/// </summary>
		private bool FullYear=false;
		/// <summary>
		/// Chosen in CreateChildControls from the run of "M"; it stays null when DisplayFormat has
		/// no "M".
		/// </summary>
		private string MonthFormat;
		private bool _IsValidDateTime = false;
		/// <summary>
		/// Reports whether the last string given to Value parsed, as set by SetSelected.
		/// </summary>
		public bool IsValidDateTime
		{
			get { return _IsValidDateTime; }
			set { _IsValidDateTime = value; }
        }
        #region IEditFieldControl Members

        /// <summary>
        /// Reading replaces a Value that does not parse, including the empty string, with the
        /// current time in the thread culture's default format before returning it.
        /// </summary>
        object IEditFieldControl.Value
        {
            get
            {
                try
                {
                    ParseStoredValue(this.Value);
                }
                catch
                {
                    this.Value = System.DateTime.Now.ToString();
                }
                return this.Value;
            }
            set
            {
                // A null value throws in ToString and, like text DateTime.Parse rejects, is
                // replaced by the current time before it is stored through Value.
                string tmpValue = "";

                try
                {
                    tmpValue = value.ToString();
                    DateTime.Parse(tmpValue);
                }
                catch
                {
                    tmpValue = System.DateTime.Now.ToString();
                }
                this.Value = tmpValue;
            }
        }

        /// <summary>
        /// Returns Value, which is never null, so an unchecked picker gives an empty string.
        /// </summary>
        public string Text
        {
            get
            { 
                return Value.ToString(); 
            }
        }
        #endregion
    }
}
