const { test } = require('node:test');
const assert = require('node:assert');
const { site, withPage, makeTicket } = require('./helpers');

test('the ticket page shows the ticket, its thread with each comment\'s own files, and the lists', async () => {
    const t = makeTicket();
    await withPage(async page => {
        await page.goto(`${site}/Admin/TicketsAdmin/AdminViewTicket?ticketid=${t.ticket}`, { waitUntil: 'networkidle' });
        assert.strictEqual(await page.innerText('.ticket_no'), 'Ticket : #' + t.ticket);
        assert.strictEqual(await page.innerText('.ticket_name'), t.subject);
        assert.match(await page.innerText('.ticket_info'), /^\d{2} \w{3} \d{4} \d{2}:\d{2}\s*Rita <Requests>\s*rita@localhost$/);
        const headings = await page.$$eval('.thread_heading', hs => hs.map(h => h.innerText));
        assert.strictEqual(headings.length, 2);
        assert.match(headings[0], new RegExp(`^Ann ${t.a} \\(${t.a}\\)\\s*\\d{2} \\w{3} \\d{4} \\d{2}:\\d{2}$`));
        assert.match(headings[1], new RegExp(`^Ben ${t.b} \\(${t.b}\\)`));
        assert.strictEqual(await page.innerHTML('.thread_block:first-child .thread_comment'), 'First <b>answer</b>');
        const links = await page.$$eval('.thread_block', bs => bs.map(b => [...b.querySelectorAll('a[download]')].map(a => a.getAttribute('href'))));
        assert.deepStrictEqual(links, [[`/Uploads/TicketFiles/f${t.a}$@$log <v1>.txt`], []]);

        const groups = await page.$$eval('#ddlassignee optgroup', gs => Object.fromEntries(gs.map(g => [g.label, [...g.children].map(o => o.value + ':' + o.text)])));
        assert.deepStrictEqual(groups['Team ' + t.a], [`${t.a}:Ann ${t.a}`]);
        assert.deepStrictEqual(groups['Team ' + t.b], [`${t.b}:Ben ${t.b}`]);
        assert.deepStrictEqual(await page.$$eval('#ddlpriority option', os => os.map(o => o.text)), ['-- Select --', 'Low', 'Normal', 'High', 'Urgent']);
        assert.deepStrictEqual(await page.$$eval('#ddlbrand option', os => os.map(o => o.text)), ['-- Select --', 'Brightway Rewards', 'Brightway Travel']);
        assert.strictEqual(await page.inputValue('#hdntickettoreply'), t.a);
    });
});

test('the dashboard lists the tickets with status and assignee, marks the one asked for and opens each', async () => {
    const t = makeTicket();
    await withPage(async page => {
        await page.goto(`${site}/Admin/TicketsAdmin/TicketDashboard?ticketno=${t.ticket}`);
        const row = page.locator('tr', { has: page.locator(`a:text-is("${t.subject}")`) });
        assert.deepStrictEqual(await row.locator('td').allInnerTexts(), [t.ticket, t.subject, 'New', 'Ann ' + t.a]);
        assert.strictEqual(await row.getAttribute('class'), 'table-info');
        assert.strictEqual(await page.locator('tr.table-info').count(), 1);
        await page.goto(`${site}/Admin/TicketsAdmin/Home`);
        assert.strictEqual(await page.locator('tr.table-info').count(), 0);
        await Promise.all([page.waitForNavigation(), page.click(`a:text-is("${t.subject}")`)]);
        assert.strictEqual(page.url(), `${site}/Admin/TicketsAdmin/AdminViewTicket?ticketid=${t.ticket}`);
        await page.waitForSelector('.thread_block');
        assert.strictEqual(await page.innerText('.ticket_name'), t.subject);
    });
});
