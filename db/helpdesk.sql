-- The support desk's schema and the rows its lists need; scripts/start.sh loads it at every start,
-- so it creates only what is missing and keeps what is there.
SET client_min_messages = warning;
CREATE TABLE IF NOT EXISTS users (
    user_id varchar(20) PRIMARY KEY,
    user_name varchar(100) NOT NULL,
    password varchar(100) NOT NULL,
    email varchar(200) NOT NULL,
    team varchar(100) NOT NULL
);
CREATE TABLE IF NOT EXISTS statuses (status_id int PRIMARY KEY, status_name varchar(50) NOT NULL);
CREATE TABLE IF NOT EXISTS priorities (priority_id int PRIMARY KEY, priority_name varchar(50) NOT NULL);
CREATE TABLE IF NOT EXISTS brands (brand_id int PRIMARY KEY, brand_name varchar(100) NOT NULL);
CREATE TABLE IF NOT EXISTS tickets (
    ticket_id serial PRIMARY KEY,
    subject varchar(500) NOT NULL,
    created timestamp NOT NULL DEFAULT now(),
    generated_by varchar(200) NOT NULL,
    generated_by_name varchar(100) NOT NULL,
    assignee varchar(20) REFERENCES users,
    status_id int NOT NULL DEFAULT 1 REFERENCES statuses,
    priority_id int REFERENCES priorities,
    brand_id int REFERENCES brands
);
CREATE TABLE IF NOT EXISTS comments (
    row_id serial PRIMARY KEY,
    ticket_id int NOT NULL REFERENCES tickets,
    user_id varchar(20) NOT NULL REFERENCES users,
    comment text NOT NULL,
    created timestamp NOT NULL DEFAULT now()
);
CREATE TABLE IF NOT EXISTS ticket_files (
    file_id serial PRIMARY KEY,
    reference_id int NOT NULL REFERENCES comments,
    file_name varchar(260) NOT NULL,
    fileuniqueid varchar(32) NOT NULL
);

INSERT INTO statuses VALUES (1, 'New'), (2, 'Open'), (3, 'Pending'), (4, 'Solved') ON CONFLICT DO NOTHING;
INSERT INTO priorities VALUES (1, 'Low'), (2, 'Normal'), (3, 'High'), (4, 'Urgent') ON CONFLICT DO NOTHING;
INSERT INTO brands VALUES (1, 'Brightway Rewards'), (2, 'Brightway Travel') ON CONFLICT DO NOTHING;
INSERT INTO users VALUES ('admin', 'Desk Admin', 'admin123', 'admin@localhost', 'Support') ON CONFLICT DO NOTHING;
