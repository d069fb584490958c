CREATE TABLE IF NOT EXISTS unit (uid serial PRIMARY KEY, name text NOT NULL);
CREATE TABLE IF NOT EXISTS desktop_group (uid serial PRIMARY KEY, unit_uid int NOT NULL REFERENCES unit, name text NOT NULL,
    in_maintenance_mode boolean NOT NULL DEFAULT false);
CREATE TABLE IF NOT EXISTS computer (uid serial PRIMARY KEY, group_uid int NOT NULL REFERENCES desktop_group, name text NOT NULL,
    registered boolean NOT NULL DEFAULT false);
