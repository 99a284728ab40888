using System;

namespace DrasaBex.Aquarius.ManagedNvr
{
    /// <summary>
    /// CallbackInfo.GetCallbackType checks in the order Reserved, CheckLoginHandle, NoGracePeriod,
    /// Alert, NormalLicense, which is different from the numeric order here.
    /// </summary>
    public enum CallbackType : int
    {
        kUnknown = 0,
        kReserved = 1,
        kCheckLoginHandle = 2,
        kNoGracePeriod = 3,
        kNormalLicense = 4,
        kAlert = 5,
    }

    /// <summary>
    /// Success and progress states are zero or positive, and failures are negative. Several names
    /// share one value, so converting a number back to a name can return any of its aliases.
    /// </summary>
    public enum ErrorCode
    {
        kRTVSOK = 0,
        kVLIOK  = kRTVSOK,              // operation successful

        kVLIInProgress = 1,             // asynchronous operation in progress (returned from VLIController::wait())
        kVLITerminated = 2,             // asynchronous operation in progress (returned from VLIController::wait())
   
			/// <summary>
			/// kVLIErrTimeout is an alias of this value, so both names compare equal.
			/// </summary>
			kVLITimeout	= -500,

        kVLIErrHandShake =	- 1   ,		 /* connection protocol error */
        kVLIErrVersion =	- 3   ,		  /* software and server versions differ */
        kVLIErrAlloc =		- 4   ,		  /* malloc() or new failure */
        kVLIErrNoVolume =	- 5   ,		 /* data volume was not set by user */
        kVLIErrTooMany =	- 6   ,		 /* too many simultaneous connections to server */
        kVLIErrDisk =		- 7   ,		  /* server disk full */
        kVLIErrUser =		- 8   ,		  /* username is unknown to server */
        kVLIErrPassword =	- 9   ,		  /* password failed by server */
        kVLIErrGroup =		- 10  ,		  /* user not in project group */
        kVLIErrParameter =	- 11  ,		 /* server parameters invalid */
        kVLIErrLicense =	- 12  ,		  /* license is expired or disabled */
        kVLIErrSystem =		- 13  ,		  /* io or other system error */
        kVLIErrLCD =		- 14  ,		  /* license code is incorrect */
        kVLIErrConfig =		- 15  ,		  /* the license's configuration does not match the server */
        kVLIErrPermission =	- 16  ,		 /* AMD failed to grant operations or Nvr lacked permission */
        kVLIErrOverwrite =	- 17  ,		 /* would overwrite existing data file */
        kVLIErrFile =		- 18  ,		  /* bad argument file or SVAsset */
        kVLIErrVoxelCount =	- 19  ,		 /* volume overflow */
        kVLIErrDataSize =	- 20  ,		  /* exceeded maximum input data size in user mode */
        kVLIErrAborted =	- 21  ,		  /* request was aborted and not processed at all */
        kVLIErrFileRead =	- 22  ,		  /* problem reading a data file */
        kVLIErrSession =	- 23  ,		  /* session limit exceeded */
        kVLIErrRequest =	- 24  ,		  /* invalid request */
        kVLIErrProcess =	- 25  ,		  /* unable to spawn a process */
        kVLIErrSort =		- 26  ,		  /* unable to sort files properly as requested */
        kVLIErrCipher =		- 27  ,		  /* insecure request */
        kVLIErrDatabase =	- 28  ,		  /* SQL database access problem */
        kVLIErrUnimplemented =	- 29  ,		 /* unimplemented request */
        kVLIErrException =	- 30  ,		 /* CxxExecutionEngine Exception received */
        kVLIErrEmpty =		- 31  ,		  /* data was not acquired */
        /// <summary>
        /// kVLIErrVolumeInvalid below has the same value, -32.
        /// </summary>
        kVLIErrVolume =		-32	  ,		  /* bad data volume */
        kVLIErrPrint =		- 33  ,		  /* peer to print jobs */

        kVLIErrFileOpen =	- 34  ,		  /* couldn't open a file */
        kVLIErrFileWrite =	- 35  ,		  /* couldn't create/open a file for writing */
        kVLIErrDisabled =	- 36  ,		  /* license disabled */
        kVLIErrExpired =	- 37  ,		  /* license expired */
        kVLIErrNotFound =	- 38  ,		  /* file not found */
        kVLIErrOtherLicense =	- 39  ,		 /* current license only has AccessPermission */
        kVLIErrAlreadyRunning =	- 40  ,		 /* the program is already running. */
        kVLIErrPeer =			- 41  ,		 /* the peer is not defined or not connected. */
        kVLIErrAvailableLicense = - 42,	 	// Aquarius License Server says license is available and will function
        kVLIErrLicenseServer	= - 43, 	//  Aquarius License Server not reachable
        kVLIErrLocked = -44,

        kVLIErrSSLRequired = -45,       // The request cannot proceed since it requires an SSL connection

        kVLIErrCodec =		- 50  ,		  /* Compression Add-On codec problem  may be used instead of kVLIErrCompression*/
        /// <summary>
        /// kVLIErrCompression2 and kVLIErrCompresssion2 both equal -100, the same as this member.
        /// </summary>
        kVLIErrCodec2 =	-100  ,		  /* wavelet discrepancy, not currently used? */
        kVLIErrCompression = kVLIErrCodec,	/* Compression Add-On codec problem  */
        kVLIErrTimeout = kVLITimeout,

/* NEW */
        kVLIErrBusy = - 501,	
        kVLIErrConnection = - 502,	
        kVLIErrTransmit = - 503,	
        kVLIErrRead = - 504,		
        kVLIErrServerDown = - 505,	
        kVLIErrNoServer = - 506,	
        kVLIErrArgument = - 507,	
        kVLIErrSize = - 508,		
        kVLIErrHostname = - 509,	
        kVLIErrNotHost = - 510,	
        kVLIErrObject = - 511,
        kVLIErrImageBuffer = - 513,

        kVLIErrMath = - 514,

        kVLIErrAlreadyJoined = -515,
			kVLIErrShutdownByServer = -516,
			kVLIErrHung = -517,			// The remote server could not process the rquest because it was unresponsive
			kVLIErrState = -518,
			kVLIErrCompression2 = -100,
			kVLIErrCompresssion2 = -100,

        kVLIErrInternal	= -999,

        kVLIErrRenderer = -1000,
        kVLIErrHardwareResource = -1001,
        kVLIErrTooLarge = -1007,
        kVLIErrRendererVersion = -1500,
        /// <summary>
        /// kVLIErrBasePlane below is also -1013.
        /// </summary>
        kVLIErrBasePlaneAllocation = -1013,
        kVLIErrBasePlaneTooLarge =	- 1014,
        kVLIErrNoHardware = -1009,
        /// <summary>
        /// kVLIErrAngle below is also -1019.
        /// </summary>
        kVLIErrMaxAngleDeviation = -1019,	// projection angle too much different from calibrated angle.
        /** lookup table */
        kVLIErrDuplicate =	-1008,
        kVLIErrReadOnly =	-1010,
        kVLIErrAccess =	-1011,

        /** renderer internal */
        kVLIErrBasePlane =	-1013,
        kVLIErrHardware =	-1015,
        kVLIErrIDRollover =	-1017,
        kVLIErrAngle =	-1019,
        kVLIErrRendererInternal = -1016,
        kVLIErrCantSubsample =	-1022,
        kVLIErrCutplaneOverflow =	-1031,

        kVLIErrDataSource1 =	-3500,	/**< generic low level failure in fetching data.	   */
        kVLIErrDataSource =	-3900,	/**< Errors raised by data query yeilding no data.	   */

/////////////////////////////
// DATA SOURCE ERRORS FOR VOLUME QUERY

/* Do not renumber below values in this group, but you may
 * insert values above this line.  Place blocks of 10 of related
 * exceptions in their own blocks.
 */
       kVLIErrVolumeInvalid =	-32,	/**< data volume was not valid because it had id of 0 or lacked a related file path. */
          kVLIErrPoorConstrainQuery = -4497, // volume query returned with values with poor confidence
        kVLIErrDataUnavailable = -4498,	// volume query says requested data is not available
        kVLIErrDataSourceUnsupported =	-4499,	/**< general purpose unsupported volume query exception. */
        kVLIErrDataSource2 =	-4500,	/**< generic low level failure desiring nvr client to understand something went terribly wrong. */

/////////////////////////////

 /** multipass */
        kVLIMultiPass = - 1900,	/** MULTIPASS support */


        kVLIErrUnknown = -9000,
    }

    /// <summary>
    /// The first four members number implicitly 0 to 3, then the values jump to 16 and 17; 0xFF
    /// marks an unknown format.
    /// </summary>
    public enum VLIFieldFormat : int
    {
        kVLIUnsignedFraction,
        kVLISignedFraction,
        kVLIUnsignedBitfield,
        kVLIUnsignedInteger,
        kVLISignedInteger = 16,
        kVLIFloat         = 17,
        kVLIUnknownFormat = 0xFF
    };

    public enum LicenseStatus
    {
        AQUARIUS_HASP_FEATUREDISABLED  = 0, // Feature Disabled
        AQUARIUS_HASP_FEATUREDEMO      = 1, // Feature Demo
        AQUARIUS_HASP_FEATUREFULL      = 2, // Feature Full
        AQUARIUS_HASP_FEATUREDISUSE    = 3, // Feature is Used by other node
    };

    /// <summary>
    /// Identifiers are not unique: both CMR_DE and CMR_PERFUSION equal AQUARIUSCMR (56), and
    /// T2MAPPING equals T1MAPPING (82). Values of 10000 and above are counts or types, not HASP
    /// features.
    /// </summary>
    public enum LicenseFeatureID
    {
        // HASP Feature ID
        AQUARIUSWS              = 0,  // Feature 0 : WAYSTATION    (OBSOLETE)
        AQUARIUS3D              = 1,  // Feature 1 : DVR3D         (OBSOLETE)
        AQUARIUS2D              = 2,  // Feature 2 : 2DVIEWER      (OBSOLETE)
        AQUARIUSDB              = 3,  // Feature 3 : DATABASESERVER(OBSOLETE)
	    AQUARIUSCALCIUM	        = 4,  // Feature 4 : AQUARIUSCALCIUM
	    AQUARIUSIMAGEMERGE	    = 5,  // Feature 5 : AQUARIUS IMAGEMERGE
        AQUARIUSFLYTHROUGH	    = 6,  // Feature 6 : AQUARIUS 3D FLYTHROUGH
        AQUARIUSCARDIAC	        = 7, // Feature 7 : AQUARIUS CARDIAC
        AQUARIUSVESSEL	        = 8, // Feature 8 : AQUARIUS VESSEL
        AQUARIUSPERFUSION       = 9, // Feature 9 : AQUARIUS NVSURGERY
	    AQUARIUSSAT		        = 10, //**< Feature 10 : AQUARIUS SMARTASSIST
        /// Feature 41-60 : AQUARIUS-CORE
        AQUARIUSCORONARY        = 41,
        AQUARIUSEP_LAB          = 42,
        AQUARIUSICAD_LUNG       = 43,
        AQUARIUSICAD_COLON      = 44,
        AQUARIUSMEDICSIGHT_LUNG = 45,
        AQUARIUSMEDICSIGHT_COLON= 46,
        AQUARIUSSPHEREFINDER_LUNG=47,
        AQUARIUSSPHEREFINDER_COLON=48,
        AQUARIUSTVA_MR          = 49,
        AQUARIUSSUBTRACTION     = 50,
        AQUARIUSFUSION          = 51,
        AQUARIUSREALTIME_FUSION = 60,
        AQUARIUSCTSPECT_FUSION  = 61,
        AQUARIUSBREST_MR_BASIC  = 52,
        AQUARIUSLIVER           = 54,
        AQUARIUSVOLUMETRICHISTOGRAM = 55,
        /// <summary>
        /// 224 lies inside the 220 to 255 server range, not next to its neighbors.
        /// </summary>
        AQUARIUSMULTIKV             = 224, /// MULTIKV_K2NEW
        AQUARIUSCMR				= 56,
        AQUARIUSTVA_MR2         = 58,
        AQUARIUSTDA_FLOW        = 59,
        AQUARIUSCMR_DE			= AQUARIUSCMR,
        AQUARIUSCMR_PERFUSION	= AQUARIUSCMR,
        AQUARIUSCMR_T1MAPPING	= 82,
        AQUARIUSCMR_T2MAPPING	= AQUARIUSCMR_T1MAPPING,
        AQUARIUSTMVR_MITRAL_VALVE = 83,
        AQUARIUSFINDINGSWORKFLOW = 57,
        AQUARIUS_LUNG_DENSITY_ANALYSIS_II = 84,
        AQUARIUS_AUTO_MEASUREMENT = 85,
        AQUARIUSNS_LITE         = 62,
        AQUARIUSNS              = 63,
        AQUARIUS_GLOW           = 86,
        /// Feature 64-76 : AQuarius WAYSTATION client(AQWSClient)
	    AQWSCLIENT 		        = 64,  // Feature 64 : AQWSClient
	    AQWSCLIENT_3D 	        = 65,  // Feature 65 : AQWSClient + 3DVR
        AQWSCLIENT_2D 	        = 66,  // Feature 66 : AQWSClient + 2DVIEWER
        AQWSCLIENT_DB		    = 67,	// Feature 67 : AQWSClient + DATABASESERVER
        AQWSCLIENT_CALCIUM      = 68,   // Feature 68 : AQWSClient + AQUARIUSCALCIUM
        AQWSCLIENT_IMAGEMERGE   = 69,   // Feature 69 : AQWSClient + ImageMerge
        AQWSCLIENT_FLYTHROUGH   = 70,   // Feature 70 : AQWSClient + AQUARIUS 3D FLYTHROUGH
        AQWSCLIENT_CARDIAC      = 71,   // Feature 71 : AQWSClient + CARDIAC
	    AQUARIUSROD             = 77,   //**< Feature 77 : AQUARIUSROD */
	    /// Feature 128-140 : AQnetImage
	    AQNETIMAGE_SERVER         				= 128,  // Feature 128 : AQNetImage limited content download
	    AQNETDICOM_SERVER_FULL    				= 129,  // Feature 129 : AQNetImage full content download (obsolete)
        AQNETDICOM_SERVER_RESTRICTED    = 130,  // Feature 130 : AQNetImage restricted content download (obsolete)
        AQNETPERSPECTIVE          				= 131,  // Feature 131 : AQNetPerspective
	    AQNETBONE_REMOVAL         				= 132,  // Feature 132 : AQNetBone
	    AQNETMULTIMONITOR         				= 133,  // Feature 133 : AQNetMultimonitor
	    AQNETDENTAL               				= 134, // Feature 134 : AQNetDental
	    AQNETSOFTPLAQUE           				= 135, // Feature 135 : AQNetPlaque
        /// Feature 160-169 : AQUARIUSGATE
		AQUARIUSGATE				            = 160, // Feature 160 : AQUARIUSGATE
        AQUARIUSSONIC				            = 168, // Feature 168 : AQUARIUSSONIC
        /// Feature 176-183 : Megalink
        MEGALINK_750                            = 176,
        /// Feature 184-191 : AQUARIUSBLUE + different license
        AQUARIUSBLUE                            = 184,  // Feature 184 : AQUARIUSBLUE
        AQUARIUSBLUE_NODE_LOCKED                = 185,  // Feature 185 : AQUARIUSBLUE (Node Locked)
        AQUARIUSBLUE_FLOATING                   = 186,  // Feature 186 : AQUARIUSBLUE (Floating)
        /// Feature 192-199 : Industrial CT
        INDUSTRIALCT	                        = 192,  // Feature 192 : AQUARIUSCALCIUM
	    INDUSTRIALCT_3D		                    = 193,  // Feature 193 : AQUARIUSCALCIUM + 3DVR
	    INDUSTRIALCT_2D		                    = 194,  // Feature 194 : AQUARIUSCALCIUM + 2DVIEWER
	    INDUSTRIALCT_IMAGEMERGE                 = 195,  // Feature 195 : AQUARIUSCALCIUM + ImageMerge
        /// Feature 96-255 : AQCADServer
        AQCADSERVER                             = 220,  // Feature 220 : AQCADServer
        AQCADICAD_LUNG_QUICKCUE                 = 221,  // Feature 221 : QuickCue lung for android
        AQUARIUSAUTOBODYVESSEL_EXTRACTION_PE    = 222,  // Feature 222 : Auto Body Vesseles(Gate) PE/S
        AQUARIUSEXPOSE_CORONARY_PE              = 223,  // Feature 223 : Coronary expose module
        /// Feature 240-255 : AQUARIUSAPS + component
        AQUARIUSAPS                             = 240,  // Feature 240 : Access to all AQ 3D, except SW clearance(FDA & CE)
	    AQUARIUSCTTABLE_REMOVAL_PE              = 241,  // Feature 241 : PE/S
        AQUARIUSRIBCAGE_REMOVAL_PE              = 242,  // Feature 242 : PE/S
        AQUARIUSBODYBONE_REMOVAL_PE             = 243,  // Feature 243 : PE/S
        AQUARIUSPARAMETRICMAP_PE                = 244,  // Feature 244 : PE/S
        AQUARIUSREGISTRATION_PE                 = 245,  // Feature 245 : PE/S
        AQUARIUSSPHEREFINDER_LUNG_PE            = 246,  // Feature 246 : PE/S
        AQUARIUSMEDICSIGHT_LUNG_PE              = 247,  // Feature 247 : PE/S
        AQUARIUSMEDICSIGHT_COLON_PE             = 248,  // Feature 248 : PE/S
	    AQUARIUSSPHEREFINDER_L_PE               = 249,  // Feature 249 : PE/S
        AQUARIUSSPHEREFINDER_C_PE               = 250,  // Feature 250 : PE/S
        AQUARIUSDEFORMABLE_REGISTRATION_PE      = 251,  // Feature 251 : PE/S
        AQUARIUSABDOMINAL_LABELING_PE           = 252,  // Feature 252 : PE/S
        AQUARIUSUPPERLEG_LABELING_PE            = 253,  // Feature 253 : PE/S
        AQUARIUSHEART_ATLAS_PE                  = 254, // Feature 254 : PE/S
        AQUARIUSAUTO_CORONARY_PE                = 255,  // Feature 255 : PE/S
        AQUARIUS_EUREKA_EXTRACTOR               = 87,   // Feature 87  : EUREKA COLON
        AQUARIUS_2D_ANALYSIS                    = 90,   // Feature 90  : 2D ANALYSIS
        AQUARIUSRIBLABELING                     = 89,	// Feature 89  : RIBLABELING
        AQUARIUS_EUREKA_ADAPTOR                 = 88,   // Feature 88  : EUREKA COLON ADAPTOR
        AQUARIUS_NEURO_PERFUSION                = 91,   // Feature 91  : NEURO PERFUSION

        /// VPRO
        TYPEOF_PRODUCT                          = 10000,
        NUMOF_VPRO                              = 10001,
        TYPEOF_VPRO                             = 10002,
	
	    /// XEON PHI
	    NUMOF_XT								= 10003,
	    TYPEOF_XT								= 10004,

        /// All Client for AQNet
        NUMOF_CLIENT_FOR_AQNET                  = 10005,

        // GRACE period
		GRACEPERIOD                             = 10006
    };

    public enum VLIGenericResponseDBTableColumnType : int
    {
        String = 0,
        Integer = 1,
        Double = 2,
    }

    /// <summary>
    /// Each value is a single bit starting at 64, so operations can be combined with OR and tested
    /// with AND.
    /// </summary>
    [Flags]
    public enum VLIMaskOperation : int
    {
        kVLIMaskClear = 64,
        kVLIMaskReverse = 128,
        kVLIMaskCopy = 256,
        kVLIMaskXOR = 512,
        kVLIMaskAND = 1024,
        kVLIMaskOR = 2048,
        kVLIMaskMinus = 4096,
        kVLIMaskNAND = 8192,
    }

    /// <summary>
    /// States are single bits; kVLITaskStatusAll (63) is the OR of all six, for use as a filter
    /// mask.
    /// </summary>
    public enum VLITaskStatus : int
    {
        kVLITaskUnknown = 0,
        kVLITaskCompleted = 1,
        kVLITaskFailed = 2,
        kVLITaskAborted = 4,
        kVLITaskRunning = 8,
        kVLITaskPending = 16,
        kVLITaskSuspended = 32,
        kVLITaskStatusAll = 63,
    }
}
