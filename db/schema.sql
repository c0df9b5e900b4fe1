CREATE TABLE IF NOT EXISTS SYS_Domain (ID serial PRIMARY KEY, Keyword text NOT NULL);
CREATE TABLE IF NOT EXISTS SYS_Action (ID serial PRIMARY KEY, DomainID integer NOT NULL);
CREATE TABLE IF NOT EXISTS SYS_Window (ID serial PRIMARY KEY, DesktopID integer NOT NULL, PanelSide text NOT NULL, ActionID integer NOT NULL, OrderIndex integer NOT NULL, Title text NOT NULL, UseFrame boolean NOT NULL, FramePath text NOT NULL);
CREATE TABLE IF NOT EXISTS SYS_WindowSetting (WindowID integer NOT NULL, Name text NOT NULL, Value text NOT NULL);
