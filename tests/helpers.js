// What the tests share: the running site's address, headless Chromium, and rows put straight into the database.
const { chromium } = require('playwright-core');
const { execFileSync } = require('node:child_process');

const site = 'http://127.0.0.1:8080';

// Runs fn with a page of a new headless Chromium, closed afterwards.
async function withPage(fn) {
    const browser = await chromium.launch({
        executablePath: '/usr/bin/chromium',
        args: ['--no-sandbox', '--disable-gpu', '--no-first-run', '--disable-background-networking',
            '--disable-component-update', '--disable-sync'],
    });
    try {
        return await fn(await browser.newPage());
    } finally {
        await browser.close();
    }
}

// Runs SQL through psql; :'name' in it stands for vars[name]. Answers what the last statement printed.
function sql(text, vars = {}) {
    const args = ['-h', '127.0.0.1', '-U', 'helpdesk', '-d', 'helpdesk', '-qtA', '-v', 'ON_ERROR_STOP=1'];
    for (const [name, value] of Object.entries(vars)) args.push('-v', `${name}=${value}`);
    return execFileSync('psql', args, { input: text, env: { ...process.env, PGPASSWORD: 'helpdesk' } }).toString().trim();
}

// Two agents in two teams, and a ticket assigned to the first with one comment by each; the first comment has a file.
function makeTicket() {
    const tag = Date.now().toString(36) + Math.floor(Math.random() * 1e4);
    const ids = { a: 'A' + tag, b: 'B' + tag, subject: 'Printer <Floor 2> ' + tag };
    const [ticket, first, second] = sql(`
        INSERT INTO users VALUES (:'a', 'Ann ' || :'a', 'pw', :'a' || '@localhost', 'Team ' || :'a'),
                                 (:'b', 'Ben ' || :'b', 'pw', :'b' || '@localhost', 'Team ' || :'b');
        WITH t AS (INSERT INTO tickets (subject, generated_by, generated_by_name, assignee)
                   VALUES (:'subject', 'rita@localhost', 'Rita <Requests>', :'a') RETURNING ticket_id),
             c1 AS (INSERT INTO comments (ticket_id, user_id, comment, created) SELECT ticket_id, :'a', 'First <b>answer</b>', now() - interval '1 hour' FROM t RETURNING row_id),
             c2 AS (INSERT INTO comments (ticket_id, user_id, comment, created) SELECT ticket_id, :'b', 'Second answer', now() FROM t RETURNING row_id),
             f AS (INSERT INTO ticket_files (reference_id, file_name, fileuniqueid) SELECT row_id, 'log <v1>.txt', 'f' || :'a' FROM c1)
        SELECT (SELECT ticket_id FROM t) || ',' || (SELECT row_id FROM c1) || ',' || (SELECT row_id FROM c2);`, ids).split(',');
    return { ...ids, ticket, first, second };
}

// Signs in through the form, as a user does.
async function signIn(page, userId, password) {
    await page.goto(site + '/');
    await page.fill('input[name=user_id]', userId);
    await page.fill('input[name=password]', password);
    await Promise.all([page.waitForNavigation(), page.click('button[type=submit]')]);
}

module.exports = { site, withPage, sql, makeTicket, signIn };
