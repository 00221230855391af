-- 5.x databases carry the parameter table of the base schema.
CREATE TABLE IF NOT EXISTS parameter (idparameter serial PRIMARY KEY, name varchar(255) NOT NULL UNIQUE, value text NOT NULL DEFAULT '', description text NOT NULL DEFAULT '');
