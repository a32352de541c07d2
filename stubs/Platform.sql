-- Stand-in for the host platform's tables (outside code, not in this repo): the platform tables the
-- module's SQL reads, and the metadata the platform stand-in runs the module from. Loaded in Oracle mode.
DROP TABLE IF EXISTS T_CAUSER;
DROP TABLE IF EXISTS T_WFDESC;
DROP TABLE IF EXISTS T_WFDTO;

-- users
CREATE TABLE T_CAUSER (USERID NUMBER(9) PRIMARY KEY, NAME VARCHAR2(50));

-- workflow descriptions: one per menu
CREATE TABLE T_WFDESC (WFDESCID NUMBER(9) PRIMARY KEY, NAME VARCHAR2(50), MENUID NUMBER(9));

-- each bill's state in its workflow: STATUS 0 pending, 1 done, 2 void
CREATE TABLE T_WFDTO (WFDESCID NUMBER(9), BILLID NUMBER(22), STATUS NUMBER(2));
