namespace PokerProfileBuilder.Properties
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(
                        "PokerProfileBuilder.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string message_package_actionview_error_wrongbet
        {
            get
            {
                return ResourceManager.GetString("message_package_actionview_error_wrongbet", resourceCulture);
            }
        }

        internal static string message_package_editruleform_error_nameexists
        {
            get
            {
                return ResourceManager.GetString("message_package_editruleform_error_nameexists", resourceCulture);
            }
        }

        internal static string message_package_editruleform_error_nameisempty
        {
            get
            {
                return ResourceManager.GetString("message_package_editruleform_error_nameisempty", resourceCulture);
            }
        }

        internal static string message_package_packageform_totalpercentagewrong
        {
            get
            {
                return ResourceManager.GetString("message_package_packageform_totalpercentagewrong", resourceCulture);
            }
        }

        internal static string message_package_rulechangeconfirmform_donotaskmeagain
        {
            get
            {
                return ResourceManager.GetString("message_package_rulechangeconfirmform_donotaskmeagain", resourceCulture);
            }
        }

        internal static string message_package_rulechangeconfirmform_question_saveas
        {
            get
            {
                return ResourceManager.GetString("message_package_rulechangeconfirmform_question_saveas", resourceCulture);
            }
        }

        internal static string message_package_rulesview_confirmdelete
        {
            get
            {
                return ResourceManager.GetString("message_package_rulesview_confirmdelete", resourceCulture);
            }
        }

        internal static string message_package_rulesview_rulenotvalid
        {
            get
            {
                return ResourceManager.GetString("message_package_rulesview_rulenotvalid", resourceCulture);
            }
        }

        internal static string message_saveasprofileform_confirmoverwrite
        {
            get
            {
                return ResourceManager.GetString("message_saveasprofileform_confirmoverwrite", resourceCulture);
            }
        }

        internal static string string_package_actionview_labelbetunitview_percent
        {
            get
            {
                return ResourceManager.GetString("string_package_actionview_labelbetunitview_percent", resourceCulture);
            }
        }

        internal static string string_package_actionview_labelbetunitview_xbb
        {
            get
            {
                return ResourceManager.GetString("string_package_actionview_labelbetunitview_xbb", resourceCulture);
            }
        }

        internal static string string_package_editactionform_title_add
        {
            get
            {
                return ResourceManager.GetString("string_package_editactionform_title_add", resourceCulture);
            }
        }

        internal static string string_package_editactionform_title_edit
        {
            get
            {
                return ResourceManager.GetString("string_package_editactionform_title_edit", resourceCulture);
            }
        }

        internal static string string_package_editconditionform_title_add
        {
            get
            {
                return ResourceManager.GetString("string_package_editconditionform_title_add", resourceCulture);
            }
        }

        internal static string string_package_editconditionform_title_edit
        {
            get
            {
                return ResourceManager.GetString("string_package_editconditionform_title_edit", resourceCulture);
            }
        }

        internal static string string_package_editruleform_title_add
        {
            get
            {
                return ResourceManager.GetString("string_package_editruleform_title_add", resourceCulture);
            }
        }

        internal static string string_package_editruleform_title_edit
        {
            get
            {
                return ResourceManager.GetString("string_package_editruleform_title_edit", resourceCulture);
            }
        }

        internal static string string_package_editruleform_title_saveas
        {
            get
            {
                return ResourceManager.GetString("string_package_editruleform_title_saveas", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_columnname_condition
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_columnname_condition", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_columnname_defaultpercent
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_columnname_defaultpercent", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_columnname_looseaggressive
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_columnname_looseaggressive", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_columnname_loosepassive
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_columnname_loosepassive", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_columnname_tightaggressive
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_columnname_tightaggressive", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_columnname_tightpassive
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_columnname_tightpassive", resourceCulture);
            }
        }


        internal static string string_profile_bluffingview_condition_condition_flopblindjunk
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_condition_flopblindjunk", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_condition_flopblindsmallpair
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_condition_flopblindsmallpair", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_condition_floplateallcheck
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_condition_floplateallcheck", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_condition_riverlastallcheck
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_condition_riverlastallcheck", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_condition_turnlastnobet
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_condition_turnlastnobet", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_conditionheader_flop
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_conditionheader_flop", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_conditionheader_river
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_conditionheader_river", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_condition_conditionheader_turn
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_condition_conditionheader_turn", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_labelbettingmaxopponents_text
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_labelbettingmaxopponents_text", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_labelflopbetting_text
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_labelflopbetting_text", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_labelfollowcaption_text
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_labelfollowcaption_text", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_labelmaxplayers_text
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_labelmaxplayers_text", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_labelpreflopbetting_text
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_labelpreflopbetting_text", resourceCulture);
            }
        }

        internal static string string_profile_bluffingview_labelturnbetting_text
        {
            get
            {
                return ResourceManager.GetString("string_profile_bluffingview_labelturnbetting_text", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_columnname_defaultpercent
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_columnname_defaultpercent", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_columnname_hands
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_columnname_hands", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_columnname_looseaggressive
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_columnname_looseaggressive", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_columnname_loosepassive
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_columnname_loosepassive", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_columnname_maxopponents
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_columnname_maxopponents", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_columnname_tightaggressive
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_columnname_tightaggressive", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_columnname_tightpassive
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_columnname_tightpassive", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_hands_fullhouse
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_hands_fullhouse", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_hands_nonnutflush
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_hands_nonnutflush", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_hands_nonnutstraight
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_hands_nonnutstraight", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_hands_nutflush
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_hands_nutflush", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_hands_nutstraight
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_hands_nutstraight", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_hands_quad
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_hands_quad", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_hands_set
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_hands_set", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_hands_trip
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_hands_trip", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_hands_twopairsnoboard
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_hands_twopairsnoboard", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_hands_twopairsnutkickernoboard
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_hands_twopairsnutkickernoboard", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_handsheader_flop
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_handsheader_flop", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_handsheader_river
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_handsheader_river", resourceCulture);
            }
        }

        internal static string string_profile_checkraiseview_checkraisegrid_handsheader_turn
        {
            get
            {
                return ResourceManager.GetString("string_profile_checkraiseview_checkraisegrid_handsheader_turn", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_columnname_calledpot
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_columnname_calledpot", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_columnname_noactions
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_columnname_noactions", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_columnname_raisedpot
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_columnname_raisedpot", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_columnname_reraisedpot
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_columnname_reraisedpot", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_columnname_reraisedpotback
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_columnname_reraisedpotback", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_columnname_rowheader
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_columnname_rowheader", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_rowname_earlyposition
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_rowname_earlyposition", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_rowname_firstposition
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_rowname_firstposition", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_rowname_lastposition
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_rowname_lastposition", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_rowname_lateposition
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_rowname_lateposition", resourceCulture);
            }
        }

        internal static string string_profile_flopview_action_rowname_middleposition
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_action_rowname_middleposition", resourceCulture);
            }
        }

        internal static string string_profile_flopview_situation_columnname_board
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_situation_columnname_board", resourceCulture);
            }
        }

        internal static string string_profile_flopview_situation_columnname_number
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_situation_columnname_number", resourceCulture);
            }
        }

        internal static string string_profile_flopview_situation_columnname_yourhand
        {
            get
            {
                return ResourceManager.GetString("string_profile_flopview_situation_columnname_yourhand", resourceCulture);
            }
        }

        internal static string string_profile_notesview_labelnotes_text
        {
            get
            {
                return ResourceManager.GetString("string_profile_notesview_labelnotes_text", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_columnname_calledpot
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_columnname_calledpot", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_columnname_nocallers
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_columnname_nocallers", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_columnname_raisedpot
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_columnname_raisedpot", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_columnname_reraisedpot
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_columnname_reraisedpot", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_columnname_reraisedpotback
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_columnname_reraisedpotback", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_columnname_rowheader
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_columnname_rowheader", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_rowname_bigblind
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_rowname_bigblind", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_rowname_earlyposition
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_rowname_earlyposition", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_rowname_lateposition
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_rowname_lateposition", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_rowname_middleposition
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_rowname_middleposition", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_rowname_onthebutton
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_rowname_onthebutton", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_rowname_smallblind
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_rowname_smallblind", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_action_rowname_underthegun
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_action_rowname_underthegun", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_example
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_example", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_prefloprules_isnull_exception
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_prefloprules_isnull_exception", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_situation_columnname_hand
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_situation_columnname_hand", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_situation_columnname_number
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_situation_columnname_number", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_situation_columnname_type
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_situation_columnname_type", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_situation_typename_offsuit
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_situation_typename_offsuit", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_situation_typename_pair
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_situation_typename_pair", resourceCulture);
            }
        }

        internal static string string_profile_preflopview_situation_typename_suited
        {
            get
            {
                return ResourceManager.GetString("string_profile_preflopview_situation_typename_suited", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_columnname_defaultpercent
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_columnname_defaultpercent", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_columnname_hands
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_columnname_hands", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_columnname_looseaggressive
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_columnname_looseaggressive", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_columnname_loosepassive
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_columnname_loosepassive", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_columnname_tightaggressive
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_columnname_tightaggressive", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_columnname_tightpassive
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_columnname_tightpassive", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_hands_fullhouse
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_hands_fullhouse", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_hands_nonnutflush
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_hands_nonnutflush", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_hands_nonnutstraight
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_hands_nonnutstraight", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_hands_nutflush
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_hands_nutflush", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_hands_nutstraight
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_hands_nutstraight", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_hands_quad
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_hands_quad", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_hands_set
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_hands_set", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_hands_trip
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_hands_trip", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_hands_twopairsnoboard
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_hands_twopairsnoboard", resourceCulture);
            }
        }

        internal static string string_profile_slowplayview_slowplaygrid_hands_twopairsnutkickernoboard
        {
            get
            {
                return ResourceManager.GetString("string_profile_slowplayview_slowplaygrid_hands_twopairsnutkickernoboard", resourceCulture);
            }
        }

        internal static string string_profile_tabletypesettingsview_labeltabletypesettings_text
        {
            get
            {
                return ResourceManager.GetString("string_profile_tabletypesettingsview_labeltabletypesettings_text", resourceCulture);
            }
        }

        internal static string string_profileform_caption
        {
            get
            {
                return ResourceManager.GetString("string_profileform_caption", resourceCulture);
            }
        }

        internal static string string_profileform_filenotfound
        {
            get
            {
                return ResourceManager.GetString("string_profileform_filenotfound", resourceCulture);
            }
        }

        internal static string string_profileform_openfile_filter
        {
            get
            {
                return ResourceManager.GetString("string_profileform_openfile_filter", resourceCulture);
            }
        }

        internal static string string_profileform_savefile_filter
        {
            get
            {
                return ResourceManager.GetString("string_profileform_savefile_filter", resourceCulture);
            }
        }

        internal static string string_profileform_savefilealert
        {
            get
            {
                return ResourceManager.GetString("string_profileform_savefilealert", resourceCulture);
            }
        }

        internal static string string_profileform_statusbox_starting
        {
            get
            {
                return ResourceManager.GetString("string_profileform_statusbox_starting", resourceCulture);
            }
        }

        internal static string string_profileform_statusbox_starting_additionalinfo
        {
            get
            {
                return ResourceManager.GetString("string_profileform_statusbox_starting_additionalinfo", resourceCulture);
            }
        }

        internal static string string_ui_buttonsgroup_editbuttonform_title
        {
            get
            {
                return ResourceManager.GetString("string_ui_buttonsgroup_editbuttonform_title", resourceCulture);
            }
        }
    }
}
