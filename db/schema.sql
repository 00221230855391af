-- 011 setup wizard: system parameters and the prompt sets it imports (promptlang = one set per
-- language, prompt = its prompts).
CREATE TABLE IF NOT EXISTS parameter (
    idparameter serial PRIMARY KEY,
    name varchar(255) NOT NULL UNIQUE,
    value text NOT NULL DEFAULT '',
    description text NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS promptlang (
    idpromptlang serial PRIMARY KEY,
    langcode varchar(10) NOT NULL,
    culturecode varchar(10) NOT NULL,
    promptsettype integer NOT NULL DEFAULT 1,
    promptsetname varchar(255) NOT NULL DEFAULT '',
    usealtnumber boolean NOT NULL DEFAULT false,
    folder varchar(260) NOT NULL DEFAULT '',
    version varchar(255) NOT NULL DEFAULT '',
    description varchar(255) NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS prompt (
    idprompt serial PRIMARY KEY,
    fkidpromptlang integer NOT NULL REFERENCES promptlang (idpromptlang) ON DELETE CASCADE,
    promptcode varchar(255) NOT NULL,
    transcription text NOT NULL DEFAULT '',
    file varchar(255) NOT NULL DEFAULT ''
);
