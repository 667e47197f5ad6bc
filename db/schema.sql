-- MSRP database: the tables and columns the WFP client reads and writes (SQL Server types).
-- Table names are those that ZipClassName.GetLayerFullName returns. The SQL Server stand-in creates them at start.

-- work faces
-- work faces: FaceType 0 rock roadway (石门), 1 coal roadway, 2 coal face; State 0 in work, 1 abandoned or finished
CREATE TABLE MineWorkFace (
    FaceID nvarchar(50) NOT NULL PRIMARY KEY,
    FaceName nvarchar(100),
    FaceType int,
    State int,
    MineCode nvarchar(50),
    TeamID int,
    IsOutburst bit,
    BeginWorkDate datetime,
    RcdTime datetime,
    Remark nvarchar(200)
);

-- forecast sheets
-- outburst forecast sheets: general record (WFPBoreGeneral/WFPGeneral; SourceSheet1/2 are the old layout that MoveOldSheetToNewTable reads)
CREATE TABLE TN_WFPSheetAreaTable (
    RID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    OperationLogID int,
    FaceID nvarchar(50),
    CycNumber nvarchar(50),
    BoreUseType int,
    BoreCount int,
    GroupID int,
    WorkFaceCoalThickness float,
    Ch4Instance nvarchar(200),
    Geography nvarchar(200),
    DistanceToRefPoint float,
    GaugerName nvarchar(50),
    GaugerDate smalldatetime,
    OperatorID nvarchar(50),
    RcdTime datetime,
    SourceSheet1 image,
    SourceSheet2 image
);
-- one saved sheet (the grid file) per row (WFPBoreSheetTest/WFPCoalFaceSheet)
CREATE TABLE TN_WFPSheet (
    GeneralRID int,
    SheetType int,
    SheetNum int,
    CurBoreCount int,
    CurBoreIDList varchar(1000),
    SourceSheet image,
    RcdTime datetime
);
-- sheet drafts (WFPOutburstDraftSheet/WFPCoalFaceDraft; BoreCount1/2 ... NoInputRange2 are the old layout)
CREATE TABLE TN_WFPSheetDraftTable (
    RID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DraftName nvarchar(100),
    FaceID nvarchar(50),
    OperationLogID int,
    BoreUseType int,
    BoreCount int,
    BoreIDList varchar(1000),
    GroupID int,
    SerialNum int,
    SheetCount int,
    SaveMode int,
    OperatorID nvarchar(50),
    RcdTime datetime,
    BoreCount1 int,
    BoreCount2 int,
    SourceSheet1 image,
    SourceSheet2 image,
    InputCell1 varchar(8000),
    InputCell2 varchar(8000),
    NoInputRange1 varchar(1000),
    NoInputRange2 varchar(1000)
);
-- the sheets of a draft (WFPDraftSheetTest/WFPCoalFaceDraftSheet)
CREATE TABLE TN_WFPSheetUpdateTable (
    DraftRID int,
    FaceID nvarchar(50),
    SheetType int,
    SheetNum int,
    CurBoreCount int,
    CurBoreIDList varchar(1000),
    SourceSheet image,
    InputCellList varchar(8000),
    NoInputRange varchar(1000),
    RcdTime datetime
);
-- indicator values taken from a sheet: per face (WFPWorkFaceInfV), per bore (WFPBorePoint), per bore and depth (WFPBoreInfV)
CREATE TABLE FormGuiQulValue (
    GeneralRID int,
    FaceID nvarchar(50),
    GuiID int,
    OperationLogID int,
    GuiDate smalldatetime,
    GuiSrcValue float,
    GaugerName nvarchar(50),
    OperatorID nvarchar(50),
    RcdTime datetime,
    Remark nvarchar(100)
);
CREATE TABLE FormGuiNonQulValue (
    GeneralRID int,
    BoreID int,
    GuiID int,
    OperationLogID int,
    GuiDate smalldatetime,
    GuiSrcValue float,
    GaugerName nvarchar(50),
    OperatorID nvarchar(50),
    RcdTime datetime,
    Remark nvarchar(100)
);
CREATE TABLE FormOtherSrcValue (
    GeneralRID int,
    BoreID int,
    Depth int,
    GuiID int,
    OperationLogID int,
    GuiDate smalldatetime,
    GuiSrcValue float,
    GaugerName nvarchar(50),
    OperatorID nvarchar(50),
    RcdTime datetime,
    Remark nvarchar(100)
);
-- the prewarning data sheet (frmPrewarningDataSheet): general record and the values per face, bore, bore and depth
CREATE TABLE WFPGeneralData (
    OperationLogID int,
    FaceID nvarchar(50),
    GaugerName nvarchar(50),
    GaugerDate datetime,
    WFMeasures nvarchar(200),
    WorkFaceCoalThickness float,
    Ch4Instance nvarchar(200),
    Geography nvarchar(200),
    DistanceToRefPoint float,
    OperatorID nvarchar(50),
    RcdTime datetime,
    BoreUseType int,
    GroupID int
);
CREATE TABLE WorkFaceGuiData (
    FaceID nvarchar(50),
    GuiID int,
    OperationLogID int,
    GuiDate datetime,
    GuiSrcValue float,
    GaugerName nvarchar(50),
    OperatorID nvarchar(50),
    RcdTime datetime
);
CREATE TABLE BoreGuiData (
    BoreID int,
    GuiID int,
    OperationLogID int,
    GuiDate datetime,
    GuiSrcValue float,
    GaugerName nvarchar(50),
    OperatorID nvarchar(50),
    RcdTime datetime
);
CREATE TABLE BoreGuiDepthData (
    BoreID int,
    Depth int,
    GuiID int,
    OperationLogID int,
    GuiDate datetime,
    GuiSrcValue float,
    GaugerName nvarchar(50),
    OperatorID nvarchar(50),
    RcdTime datetime
);

-- indicators
-- indicator definitions (BaseWFPGui; also named FaceGuiDef, GuiProInfo, SDEGGG_W_WFPGUIINFO)
CREATE TABLE BaseWFPGui (
    GuiID int NOT NULL PRIMARY KEY,
    ChName nvarchar(50) NOT NULL DEFAULT '',
    EnName nvarchar(50) NOT NULL DEFAULT '',
    GuiUnit nvarchar(20),
    EffectType int,
    PurposeType int,
    PropertyType int NOT NULL DEFAULT 0,
    DimensionType int,
    PhysicsType int,
    IsDirectPrewarning int,
    GuiProcessType int,
    InputType int,
    CalcExpression nvarchar(500),
    OuterRefType int,
    OuterRefFieldOrGui nvarchar(50),
    DestineFuncName nvarchar(50),
    IsInputVisible int,
    IsOutputVisible int,
    ProcessPRI int,
    IsUsed int,
    DefPerson nvarchar(50) NOT NULL DEFAULT '',
    DefTime datetime,
    Remark nvarchar(200)
);
-- code dictionary of the indicator types (PublicClassDictionary; also SDEGGG_W_WFPGuiCommonInfo, WFPClassType)
CREATE TABLE PublicClassDictionary (
    TypeName nvarchar(50),
    ClassCode int,
    ClassName nvarchar(50),
    TableEnum nvarchar(200)
);
-- predefined functions and referable layer fields
CREATE TABLE DestineFunc (
    FuncID int,
    FuncEnName nvarchar(50),
    FuncChName nvarchar(50),
    PurposeType int
);
CREATE TABLE FieldName (
    FieldName nvarchar(50),
    AliasName nvarchar(50),
    LayerCustomName nvarchar(50),
    FieldType int
);
-- quantification of qualitative indicators (BaseGuiPro; also SDEGGG_W_WFPQULGUIINFO, GLZD_GuiDispValue, GuiQunDef)
CREATE TABLE BaseGuiPro (
    QulID int IDENTITY(1,1),
    GuiID int,
    QulName nvarchar(100),
    QulValue int,
    QulExpression nvarchar(100),
    DefPerson nvarchar(50),
    DefTime datetime
);
-- critical values of quantitative indicators
CREATE TABLE QunGuiDef (
    QunID int IDENTITY(1,1),
    GuiID int,
    QunValue float,
    CompSign nvarchar(10),
    IsUsed int,
    DefPerson nvarchar(50),
    DefTime datetime,
    ReMark nvarchar(200)
);
-- a work face's indicators: factor (qualitative) ones (also QulGuiValue), cluster (quantitative) ones with their chosen critical values (also QunGuiValue)
CREATE TABLE WorkFaceGuiDef (
    FaceID nvarchar(50),
    GuiID int,
    IsUsed int,
    DefPerson nvarchar(50),
    DefTime datetime,
    Remark nvarchar(200)
);
CREATE TABLE WorkFaceGuiQunDef (
    FaceID nvarchar(50),
    GuiID int,
    QunID int,
    IsUsed int,
    IsSheetInput int,
    DefPerson nvarchar(50),
    DefTime datetime,
    ReMark nvarchar(200)
);
CREATE TABLE SDEGGG_W_USERINFO (
    LoginID nvarchar(50) NOT NULL PRIMARY KEY,
    Name nvarchar(50)
);
CREATE TABLE CurMine (
    MineCode nvarchar(50),
    MineName nvarchar(100)
);
-- dug and coal logs (DugLog: also GuiDugLogTable, 巷道掘进记录, CHT_DIGDESK; CoalLog: also GuiCoalMainLogTable, MM_CoalLog, CHT_COALDESK)
CREATE TABLE DugLog (
    DugLogID int NOT NULL PRIMARY KEY,
    DugFaceID nvarchar(50),
    DugDate datetime,
    DugClassID int,
    DugLength float,
    TotalLength float,
    DugTaskType int
);
CREATE TABLE CoalLog (
    CoalLogID int NOT NULL PRIMARY KEY,
    CoalFaceID nvarchar(50),
    CoalDate datetime,
    CoalClassID int,
    MTunLength float,
    WTunLength float,
    TotalMLength float,
    TotalWLength float,
    MTunLengthNo float,
    WTunLengthNo float
);
CREATE TABLE TunnelingFaceDBTable (
    CoalTunID nvarchar(50),
    TunID nvarchar(50),
    MineCode nvarchar(50)
);
-- indicator values along a work face: prewarning results and bore data
CREATE TABLE GLSJ_PreHeadList (
    PreMasterID int,
    GuiID int,
    GuiDestValue float
);
CREATE TABLE GLSJ_PreStepList (
    PreMasterID int,
    FaceID nvarchar(50),
    GuiGatherTime datetime,
    PreStepType int
);
CREATE TABLE ITSJ_TunnelSensorHeadZone (
    BoreID int,
    GuiID int,
    GuiSrcValue float,
    GuiDate datetime
);
CREATE TABLE ITSJ_TunneHeadRockGuiValue (
    BoreID int,
    GuiID int,
    GuiSrcValue float,
    GuiDate datetime
);
CREATE TABLE ITSJ_TunnelSuspectRegion (
    BoreID int,
    FaceID nvarchar(50)
);

-- prewarning
-- sub-systems of the platform (the sub-system a client runs in)
CREATE TABLE MetaSubSystemInfo (
    SubSystemID smallint NOT NULL PRIMARY KEY,
    SubSystemCaption nvarchar(100)
);
-- prewarning results: per prewarning (SerialNum) one row of the state (siren) result and one of the trend (forecast) result
CREATE TABLE MineWorkPreMasterResult (
    PreMasterID int NOT NULL PRIMARY KEY,
    SerialNum int,
    FaceID nvarchar(50),
    GeneralRID int,
    WorkLogID int,
    PreDate datetime,
    PreStepType int,
    PreSynGrade int,
    PreBurstType int,
    PreDescript nvarchar(500),
    RcdTime datetime,
    PreUseType int
);
-- the prewarning results sent to each user, and whether the user has viewed them
CREATE TABLE TWfpRecordinfo (
    PreMasterID int,
    UserLoginID nvarchar(50),
    IsViewed bit,
    RcdTime datetime
);
-- gas explosion prewarning of each work face
CREATE TABLE TWfpGaWarning (
    FaceID nvarchar(50),
    WarningGrade int,
    WarningDescript nvarchar(500),
    WarningTime datetime
);
-- coal faces and dug faces with their state in the prewarning cycle (EnumWorkFaceInteriorStatus)
CREATE TABLE ep_CoalFace (
    CoalFaceID nvarchar(50) NOT NULL PRIMARY KEY,
    InteriorStatus int
);
CREATE TABLE ep_DugFace (
    DugFaceID nvarchar(50) NOT NULL PRIMARY KEY,
    InteriorStatus int
);
-- the dug and coal teams of each mine
CREATE TABLE MM_DugTeam (
    DugTeamID int,
    DugTeamName nvarchar(50),
    MineCode nvarchar(50)
);
CREATE TABLE MM_CoalTeam (
    CoalTeamID int,
    CoalTeamName nvarchar(50),
    MineCode nvarchar(50)
);

-- bores
-- bores of the work faces: GroupNum counts the bore groups within one work log (OperationLogID), BoreNum the bores within one group;
-- BoreUseType 0 forecast, 1 validation
CREATE TABLE CHT_YUCEKONGSHUXINXI (
    BoreID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    FaceID nvarchar(50),
    OperationLogID int,
    BoreUseType int,
    GroupNum int,
    BoreNum int,
    BoreName nvarchar(50),
    BoreDate datetime,
    Class nvarchar(20),
    BoreR float,
    BoreDepth float,
    BoreQJ float,
    BoreJJ float,
    BoreFW float,
    BoreWZ1 float,
    BoreWZ2 float,
    BoreWZ3 float,
    BoreWZ4 float,
    BoreSpace float,
    ViewPoint float,
    Direction int,
    CoalBoreDirection int,
    MTunnDirection int,
    OperatorID nvarchar(50),
    RcdTime datetime,
    Remark nvarchar(200)
);
-- work classes (shifts) of dug and coal faces (also MM_DugClass, MM_CoalClass)
CREATE TABLE CHT_DIGDESKWORK (
    DugClassID int,
    DugClassName nvarchar(50)
);
CREATE TABLE CHT_COALDESKWORK (
    CoalClassID int,
    CoalClassName nvarchar(50)
);
-- names of coded values (TypeName 'BoreUseType', TableEnum 'CHT_YUCEKONGSHUXINXI' for the bore use types)
CREATE TABLE FRM_INC (
    ClassName nvarchar(50),
    ClassCode int,
    TypeName nvarchar(50),
    TableEnum nvarchar(100)
);

-- mine monitoring
-- per-user client settings: KJPannelSetting is the serialized KJAReceiveSetting of the mine-monitoring panel
CREATE TABLE ClientAttribute (
    LoginID nvarchar(50) NOT NULL PRIMARY KEY,
    KJPannelSetting image
);
-- sensor layer table (the map's point layer of the same name): the work face a sensor belongs to
CREATE TABLE KJAPartNodeClassName (
    OBJECTID int,
    CODE nvarchar(50),
    Name nvarchar(100),
    TYPE int,
    FaceID nvarchar(50)
);
-- mine-monitoring (KJA) database: sample interval of the monitoring host, in milliseconds
CREATE TABLE HostConfig (
    SampleInterv int
);
CREATE TABLE tbl_Sensor_Type (
    SensorType int NOT NULL PRIMARY KEY,
    SensorTypeChName nvarchar(50)
);
-- the sensors of each mine whose newest values the KJA server broadcasts; a value >= UpperLimit is over the limit
CREATE TABLE tbl_Sensor (
    SensorCode nvarchar(50),
    MineCode nvarchar(50),
    UpperLimit float
);
-- the samples of each sensor are in a table of its own, named KJ_<MineCode>_<SensorCode> (KJAZipClassName.GetShortTableName;
-- characters other than letters and digits become '_'), created when the sensor is set up, e.g.:
--   CREATE TABLE KJ_M01_001A01 (DataValue float, RecTime datetime, Perp nvarchar(20), SensorCode nvarchar(50), KvValue float);

-- prewarning results and history
-- prewarning result details: one indicator's value and grade on the face, a bore (BoreID) or a bore depth (Depth); DetailType EnumGuiDimensionType
CREATE TABLE MineWorkPreDetailResult (
    PreDetailID int NOT NULL PRIMARY KEY,
    PreMasterID int,
    GuiID int,
    GuiSrcValue float,
    GuiDestValue float,
    SirenSynGrade int,
    DetailType int,
    BoreID int,
    Depth float
);
-- the tunnels of a dug face (also EnumDigTunNormLine): the constructed tunnel (its OBJECTID in the tunnel map layer) or, before it is dug, the designed one
CREATE TABLE DesignTunnelInfo (
    DugFaceID nvarchar(50),
    ConstructTunID nvarchar(50),
    ConstructTunName nvarchar(100),
    DesignTunID nvarchar(50),
    DesignTunName nvarchar(100)
);
-- the tunnels of a coal face (also TunnelCoalDig): CoalTunID is the face code + '01' (machine tunnel) or '02' (wind tunnel), TunID the tunnel's OBJECTID
CREATE TABLE EnumCoalTunRelation (
    CoalTunID nvarchar(50),
    TunNum int,
    TunID nvarchar(50),
    TunName nvarchar(100)
);
-- the vertex range TunStart..TunEnd of a tunnel line that belongs to a user-created work face
CREATE TABLE AuxSystemWorkFaceTunlAttr (
    CoalTunID nvarchar(50),
    TunID int,
    TunStart int,
    TunEnd int
);
-- wind and machine tunnel centre lines of a coal face, persisted polylines
CREATE TABLE DataSDWKFace (
    CoalFaceID nvarchar(50) NOT NULL PRIMARY KEY,
    WindTunPolyline image,
    MachineTunPolyline image
);
