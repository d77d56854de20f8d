-- AlarmDatabase.sdf: 게시판 알림 (Alarm_DAL)
CREATE TABLE tblBoard (
    SEQ     NVARCHAR(20) NOT NULL,
    BOARDID NVARCHAR(20) NOT NULL,
    CONSTRAINT PK_tblBoard PRIMARY KEY (SEQ, BOARDID)
);
