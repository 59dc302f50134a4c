-- Schema and sample data of CBD.mdb; the build makes the database from this file with sqlite3.
-- A child row's ANSWER_ID_SOR is its parent's ANSWER_ID_REAL; a module row's is its SERIE_ID_REAL.
CREATE TABLE SERIE (
    SERIE_ID_REAL TEXT PRIMARY KEY,
    SERIE_NAME TEXT NOT NULL,
    SERIE_VERSION INTEGER NOT NULL,
    DISPLAY_ORDER INTEGER NOT NULL
);

CREATE TABLE QUESTANSWER (
    ANSWER_ID_REAL TEXT PRIMARY KEY,
    ANSWER_ID_SOR TEXT NOT NULL,
    ANSWER_TEXT TEXT NOT NULL,
    ICON_TEXT TEXT NOT NULL DEFAULT ''
);

INSERT INTO SERIE VALUES ('10', 'Module 1', 1, 0);
INSERT INTO SERIE VALUES ('2', 'Module 2', 1, 2);
INSERT INTO SERIE VALUES ('1', 'Module 1', 2, 1);

INSERT INTO QUESTANSWER VALUES ('1000', '10', 'ปวดศีรษะ (ฉบับเก่า)', '');

INSERT INTO QUESTANSWER VALUES ('100', '1', 'ปวดศีรษะ', '');
INSERT INTO QUESTANSWER VALUES ('110', '100', 'มีไข้ร่วมด้วยหรือไม่', 'urn:mindjet:QuestionMark');
INSERT INTO QUESTANSWER VALUES ('111', '110', 'มีไข้สูง', '');
INSERT INTO QUESTANSWER VALUES ('112', '111', 'CBD-R01', 'urn:mindjet:FlagRed');
INSERT INTO QUESTANSWER VALUES ('113', '110', 'มีไข้ต่ำ', '');
INSERT INTO QUESTANSWER VALUES ('120', '113', 'มีอาการใดต่อไปนี้บ้าง', 'urn:mindjet:Check');
INSERT INTO QUESTANSWER VALUES ('121', '120', 'คลื่นไส้อาเจียน', '');
INSERT INTO QUESTANSWER VALUES ('122', '120', 'ตาพร่ามัว', '');
INSERT INTO QUESTANSWER VALUES ('123', '120', 'ไม่มีอาการเหล่านี้', 'urn:mindjet:NoEntry');
INSERT INTO QUESTANSWER VALUES ('124', '120', '>= 1', 'urn:mindjet:JudgeHammer');
INSERT INTO QUESTANSWER VALUES ('125', '124', 'CBD-Y01', 'urn:mindjet:FlagYellow');
INSERT INTO QUESTANSWER VALUES ('126', '120', '= 0', 'urn:mindjet:JudgeHammer');
INSERT INTO QUESTANSWER VALUES ('127', '126', 'CBD-G01', 'urn:mindjet:FlagGreen');
INSERT INTO QUESTANSWER VALUES ('114', '110', 'ไม่มีไข้', '');
INSERT INTO QUESTANSWER VALUES ('130', '100', 'ปวดมานานเท่าใด', 'urn:mindjet:QuestionMark');
INSERT INTO QUESTANSWER VALUES ('131', '130', 'น้อยกว่า 1 วัน', '');
INSERT INTO QUESTANSWER VALUES ('132', '131', 'CBD-G02', 'urn:mindjet:FlagGreen');
INSERT INTO QUESTANSWER VALUES ('133', '130', 'มากกว่า 1 วัน', '');
INSERT INTO QUESTANSWER VALUES ('134', '133', 'CBD-Y02', 'urn:mindjet:FlagYellow');
INSERT INTO QUESTANSWER VALUES ('135', '130', 'จำไม่ได้', '');

INSERT INTO QUESTANSWER VALUES ('200', '2', 'เจ็บหน้าอก', '');
INSERT INTO QUESTANSWER VALUES ('210', '200', 'เจ็บแน่นหน้าอกขณะพักหรือไม่', 'urn:mindjet:QuestionMark');
INSERT INTO QUESTANSWER VALUES ('211', '210', 'ใช่', '');
INSERT INTO QUESTANSWER VALUES ('212', '211', 'CBD-R02', 'urn:mindjet:FlagRed');
INSERT INTO QUESTANSWER VALUES ('213', '210', 'ไม่ใช่', '');
INSERT INTO QUESTANSWER VALUES ('214', '213', 'CBD-G03', 'urn:mindjet:FlagGreen');
