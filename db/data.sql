-- MSRP database: the reference rows that the WFP client's forms look up (code dictionaries, type and class names,
-- the sub-system, the mine, the monitoring host's settings). The SQL Server stand-in runs this file once, after
-- db/schema.sql, when it creates a new database. Besides them, only what a first start needs to show the jobs at all
-- (marked below): the users to log in as, one work face of each type with its newest shift log and its tunnels.

-- indicators
-- code dictionary of the indicator types. frmBaseGuiDefine reads the rows whose TableEnum holds
-- EnumLayerName.BaseWFPGui.ToString(), frmGuiQulValueDefine those holding EnumLayerName.SDEGGG_W_WFPGUIINFO.ToString()
-- (the names of the indicator table; under Mono both give its alias 'GuiProInfo'), frmWorkFaceGuiDefine all of them
-- (one row per TypeName and ClassCode). The codes are those of the enums of MetadataLib. frmWorkFaceGuiDefine reads the process type
-- under 'GuiProcessType', the other forms under 'ProcessType'; it also uses the order of the 'PurposeType' rows as
-- the work face type (0 rock roadway, 1 coal roadway, 2 coal face): the rows stand in that order.
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('EffectType', 0, '特征描述类', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('EffectType', 1, '空间状态类', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('EffectType', 2, '空间距离类', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('EffectType', 3, '特征值类', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('PurposeType', 3, '石门工作面', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('PurposeType', 1, '煤巷掘进工作面', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('PurposeType', 2, '采煤工作面', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('PurposeType', 0, '通用', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('PropertyType', 0, '定量指标', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('PropertyType', 1, '定性指标', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('DimensionType', 0, '其他', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('DimensionType', 1, '工作面指标', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('DimensionType', 2, '钻孔指标', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('DimensionType', 3, '钻孔孔深指标', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('DimensionType', 4, '平面距离', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('DimensionType', 5, '空间距离', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('PhysicsType', 0, '一般', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('ProcessType', 0, '用户输入', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('ProcessType', 1, '预计算值', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('ProcessType', 2, '自定义函数', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('ProcessType', 3, '外部引用', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('ProcessType', 4, '预定义函数', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('GuiProcessType', 0, '用户输入', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('GuiProcessType', 1, '预计算值', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('GuiProcessType', 2, '自定义函数', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('GuiProcessType', 3, '外部引用', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('GuiProcessType', 4, '预定义函数', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('InputType', 0, '文本框输入', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('InputType', 1, '数字下拉框选择', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('ValueOuterRefType', 0, '无', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('ValueOuterRefType', 1, '平面距离指标', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('ValueOuterRefType', 2, '空间距离指标', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('ValueOuterRefType', 3, '工作面周边字段', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('IsDirectPrewarning', 0, '否', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('IsDirectPrewarning', 1, '是', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('IsInputVisible', 0, '否', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('IsInputVisible', 1, '是', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('IsOutputVisible', 0, '否', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');
INSERT INTO PublicClassDictionary (TypeName, ClassCode, ClassName, TableEnum) VALUES ('IsOutputVisible', 1, '是', 'BaseWFPGui,SDEGGG_W_WFPGUIINFO,GuiProInfo');

-- the predefined functions an indicator may be computed with (the prewarning server computes them)
INSERT INTO DestineFunc (FuncID, FuncEnName, FuncChName, PurposeType) VALUES (1, 'BoreMaxValue', '各钻孔最大值', 0);

-- the indicators that the code names: the forecast sheets are entered for K1, Δh2 and Smax (or S), and the button
-- "添加默认指标" of frmWorkFaceGuiDefine gives a work face Smax and Δh2 (K1 and Δh2 for a rock roadway) with their
-- critical values in use. Quantitative, per bore and depth, entered by the user.
INSERT INTO BaseWFPGui (GuiID, ChName, EnName, GuiUnit, EffectType, PurposeType, PropertyType, DimensionType, PhysicsType, IsDirectPrewarning, GuiProcessType, InputType, CalcExpression, OuterRefType, OuterRefFieldOrGui, DestineFuncName, IsInputVisible, IsOutputVisible, ProcessPRI, IsUsed, DefPerson, DefTime, Remark)
    VALUES (1, '钻屑瓦斯解吸指标K1', 'K1', 'ml/g.min0.5', 3, 0, 0, 3, 0, 1, 0, 0, '', 0, '', '', 1, 1, 0, 1, 'admin', '2008-01-01', '');
INSERT INTO BaseWFPGui (GuiID, ChName, EnName, GuiUnit, EffectType, PurposeType, PropertyType, DimensionType, PhysicsType, IsDirectPrewarning, GuiProcessType, InputType, CalcExpression, OuterRefType, OuterRefFieldOrGui, DestineFuncName, IsInputVisible, IsOutputVisible, ProcessPRI, IsUsed, DefPerson, DefTime, Remark)
    VALUES (2, '钻屑瓦斯解吸指标Δh2', 'Δh2', 'Pa', 3, 0, 0, 3, 0, 1, 0, 0, '', 0, '', '', 1, 1, 0, 1, 'admin', '2008-01-01', '');
INSERT INTO BaseWFPGui (GuiID, ChName, EnName, GuiUnit, EffectType, PurposeType, PropertyType, DimensionType, PhysicsType, IsDirectPrewarning, GuiProcessType, InputType, CalcExpression, OuterRefType, OuterRefFieldOrGui, DestineFuncName, IsInputVisible, IsOutputVisible, ProcessPRI, IsUsed, DefPerson, DefTime, Remark)
    VALUES (3, '最大钻屑量', 'Smax', 'kg/m', 3, 0, 0, 3, 0, 1, 0, 0, '', 0, '', '', 1, 1, 0, 1, 'admin', '2008-01-01', '');
-- their critical values (dry drilling)
INSERT INTO QunGuiDef (GuiID, QunValue, CompSign, IsUsed, DefPerson, DefTime, ReMark) VALUES (1, 0.5, '>=', 1, 'admin', '2008-01-01', '');
INSERT INTO QunGuiDef (GuiID, QunValue, CompSign, IsUsed, DefPerson, DefTime, ReMark) VALUES (2, 200, '>=', 1, 'admin', '2008-01-01', '');
INSERT INTO QunGuiDef (GuiID, QunValue, CompSign, IsUsed, DefPerson, DefTime, ReMark) VALUES (3, 6, '>=', 1, 'admin', '2008-01-01', '');

-- the users of the platform (login id and name); the forms show a user's name from here. First start: one user to
-- log in as, and a second so that two clients of the prewarning server can see each other.
INSERT INTO SDEGGG_W_USERINFO (LoginID, Name) VALUES ('admin', '系统管理员');
INSERT INTO SDEGGG_W_USERINFO (LoginID, Name) VALUES ('wfp', '预警员');
-- the console user of the WFP server stand-in (it logs in to the server as the clients do)
INSERT INTO SDEGGG_W_USERINFO (LoginID, Name) VALUES ('wfpserver', '预警服务器');

-- the mine of the settings (MineCode, MineName)
INSERT INTO CurMine (MineCode, MineName) VALUES ('M01', '示范煤矿');

-- prewarning
-- the sub-system the plug-in runs in (the host passes SubSystemID 4)
INSERT INTO MetaSubSystemInfo (SubSystemID, SubSystemCaption) VALUES (4, '工作面预警');

-- bores
-- work classes (shifts) of the dug and coal logs; frmCreateBore offers the same three names
INSERT INTO CHT_DIGDESKWORK (DugClassID, DugClassName) VALUES (1, '早班');
INSERT INTO CHT_DIGDESKWORK (DugClassID, DugClassName) VALUES (2, '中班');
INSERT INTO CHT_DIGDESKWORK (DugClassID, DugClassName) VALUES (3, '夜班');
INSERT INTO CHT_COALDESKWORK (CoalClassID, CoalClassName) VALUES (1, '早班');
INSERT INTO CHT_COALDESKWORK (CoalClassID, CoalClassName) VALUES (2, '中班');
INSERT INTO CHT_COALDESKWORK (CoalClassID, CoalClassName) VALUES (3, '夜班');
-- names of the bore use types (EnumBoreUseType: 0 forecast, 1 validation)
INSERT INTO FRM_INC (ClassName, ClassCode, TypeName, TableEnum) VALUES ('预测', 0, 'BoreUseType', 'CHT_YUCEKONGSHUXINXI');
INSERT INTO FRM_INC (ClassName, ClassCode, TypeName, TableEnum) VALUES ('效检', 1, 'BoreUseType', 'CHT_YUCEKONGSHUXINXI');

-- mine monitoring
-- sample interval of the monitoring host (ms): the sensor panel and the KJA server stand-in read it
INSERT INTO HostConfig (SampleInterv) VALUES (5000);
-- sensor types (the TYPE of a sensor of the map's sensor layer)
INSERT INTO tbl_Sensor_Type (SensorType, SensorTypeChName) VALUES (1, '甲烷');
INSERT INTO tbl_Sensor_Type (SensorType, SensorTypeChName) VALUES (2, '一氧化碳');
INSERT INTO tbl_Sensor_Type (SensorType, SensorTypeChName) VALUES (3, '风速');
INSERT INTO tbl_Sensor_Type (SensorType, SensorTypeChName) VALUES (4, '温度');

-- work faces and their logs (first start)
-- one work face of each type (0 rock roadway, 1 coal roadway, 2 coal face; State 0 in work): every job begins by
-- choosing a work face, and the faces come from the platform's work face management, which is not part of this
-- project. The status board lists the faces of the prewarning cycle (ep_DugFace, ep_CoalFace; 1 designed).
INSERT INTO MineWorkFace (FaceID, FaceName, FaceType, State, MineCode, IsOutburst, BeginWorkDate, RcdTime, Remark) VALUES ('J01', '1号煤巷掘进工作面', 1, 0, 'M01', 1, '2008-01-01', '2008-01-01', '');
INSERT INTO MineWorkFace (FaceID, FaceName, FaceType, State, MineCode, IsOutburst, BeginWorkDate, RcdTime, Remark) VALUES ('M01', '1号采煤工作面', 2, 0, 'M01', 1, '2008-01-01', '2008-01-01', '');
INSERT INTO MineWorkFace (FaceID, FaceName, FaceType, State, MineCode, IsOutburst, BeginWorkDate, RcdTime, Remark) VALUES ('S01', '1号石门工作面', 0, 0, 'M01', 1, '2008-01-01', '2008-01-01', '');
INSERT INTO ep_DugFace (DugFaceID, InteriorStatus) VALUES ('J01', 1);
INSERT INTO ep_DugFace (DugFaceID, InteriorStatus) VALUES ('S01', 1);
INSERT INTO ep_CoalFace (CoalFaceID, InteriorStatus) VALUES ('M01', 1);
-- the newest shift log of each face (entered by the production department's system, not this plug-in): bores,
-- forecast sheets and indicator data belong to it; without one the forms refuse ("还未开始作业").
INSERT INTO DugLog (DugLogID, DugFaceID, DugDate, DugClassID, DugLength, TotalLength, DugTaskType) VALUES (1, 'J01', '2008-01-02', 1, 4, 4, 1);
INSERT INTO DugLog (DugLogID, DugFaceID, DugDate, DugClassID, DugLength, TotalLength, DugTaskType) VALUES (2, 'S01', '2008-01-02', 1, 3, 3, 1);
INSERT INTO CoalLog (CoalLogID, CoalFaceID, CoalDate, CoalClassID, MTunLength, WTunLength, TotalMLength, TotalWLength, MTunLengthNo, WTunLengthNo) VALUES (3, 'M01', '2008-01-02', 1, 2, 2, 2, 2, 0, 0);
-- the tunnels of the faces: features 71 and 72 of the layer AuxSystemTunnel of the sample map (examples/WFPHost/mine.map);
-- the two indicator search tools (沿巷道方向指标查询, 沿时间指标查询) offer them
INSERT INTO DesignTunnelInfo (DugFaceID, ConstructTunID, ConstructTunName, DesignTunID, DesignTunName) VALUES ('J01', '71', '1号煤巷', '1', '1号煤巷设计巷道');
INSERT INTO DesignTunnelInfo (DugFaceID, ConstructTunID, ConstructTunName, DesignTunID, DesignTunName) VALUES ('S01', '72', '1号石门', '', '');
INSERT INTO EnumCoalTunRelation (CoalTunID, TunNum, TunID, TunName) VALUES ('M0101', 1, '71', '1号采煤工作面机巷');
INSERT INTO EnumCoalTunRelation (CoalTunID, TunNum, TunID, TunName) VALUES ('M0102', 2, '72', '1号采煤工作面风巷');
