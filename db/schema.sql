-- MSRP database: the tables and columns the WFP client reads and writes (SQL Server types).
-- Table names are those that ZipClassName.GetLayerFullName returns. The SQL Server stand-in creates them at start.

-- area: LEAD
CREATE TABLE MineWorkFace (
    FaceID nvarchar(50) NOT NULL PRIMARY KEY,
    FaceName nvarchar(100),
    FaceType int,
    State int,
    MineCode nvarchar(50)
);
