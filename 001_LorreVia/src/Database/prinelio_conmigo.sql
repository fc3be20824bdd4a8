-- Template database shipped with the program (version 2.0 base). The program copies it into the
-- user's folder on first start and VersionControl.updateDB brings it to 3.0.
-- Build: sqlite3 prinelio_conmigo.s3db < prinelio_conmigo.sql
CREATE TABLE CFG_APP_TBL (
    use_smart_dialing INTEGER NOT NULL,
    use_pbx_code INTEGER NOT NULL,
    use_sip_proxy INTEGER NOT NULL,
    use_inet_proxy INTEGER NOT NULL,
    use_tunnel INTEGER NOT NULL,
    use_audio INTEGER NOT NULL,
    app_version REAL
);
INSERT INTO CFG_APP_TBL VALUES (1, 0, 0, 0, 0, 1, 2.0);

CREATE TABLE CFG_SIP_TBL (
    cfg_id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT,
    password TEXT,
    domain TEXT,
    prinelio_key TEXT,
    Is_default INTEGER NOT NULL DEFAULT 0,
    pbx_code TEXT,
    sip_proxy TEXT,
    area_code TEXT NOT NULL DEFAULT '',
    sip_phone_number TEXT,
    description TEXT NOT NULL DEFAULT '',
    line_status INTEGER NOT NULL DEFAULT 0,
    can_receive INTEGER NOT NULL DEFAULT 1
);

CREATE TABLE CONTACT_TBL (
    contact_id INTEGER PRIMARY KEY AUTOINCREMENT,
    name TEXT NOT NULL,
    email TEXT,
    addressbook_id INTEGER
);

CREATE TABLE PHONE_TBL (
    phone_nbr TEXT NOT NULL,
    contact_id INTEGER NOT NULL DEFAULT 0,
    phone_type_id INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE CALL_LOG_TBL (
    call_dir INTEGER NOT NULL,
    from_nbr TEXT NOT NULL,
    to_nbr TEXT NOT NULL,
    start_date DATETIME NOT NULL,
    duration INTEGER NOT NULL,
    status INTEGER NOT NULL
);

CREATE TABLE SERIES_TBL (
    NIR INTEGER,
    SERIE INTEGER,
    BEGIN INTEGER,
    FINAL INTEGER,
    NET_TYPE INTEGER
);

CREATE TABLE INET_PROXY_TBL (
    inet_proxy TEXT,
    proxy_type INTEGER NOT NULL DEFAULT 0,
    username TEXT,
    password TEXT
);
