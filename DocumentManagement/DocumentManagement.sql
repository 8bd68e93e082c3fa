-- Schema of DocumentManagement.mdb: the users who log in and the documents that are filed.
CREATE TABLE users (
    user_id TEXT,
    user_pwd TEXT
);

CREATE TABLE files (
    file_number INTEGER PRIMARY KEY AUTOINCREMENT,
    file_name TEXT,
    file_description TEXT,
    folder_number INTEGER,
    drawer_number INTEGER,
    cabinet_number INTEGER,
    file_path TEXT
);
