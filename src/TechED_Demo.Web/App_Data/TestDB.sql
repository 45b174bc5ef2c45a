-- TestDB: the tables behind the EDM container TestDBEntities (News, Tb1). Ids are given by the user.
CREATE TABLE IF NOT EXISTS "News" (
    "Id" integer PRIMARY KEY,
    "Title" text NOT NULL,
    "PostDate" timestamp NOT NULL,
    "Body" text NULL
);
CREATE TABLE IF NOT EXISTS "Tb1" (
    "Id" integer PRIMARY KEY,
    "Title" text NOT NULL,
    "PostDate" timestamp NOT NULL
);
