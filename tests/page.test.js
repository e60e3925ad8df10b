const { test } = require('node:test');
const assert = require('node:assert');
const { site, withPage, makeTicket } = require('./helpers');

test('the ticket page opens inside its layout with all its own files and no script error', async () => {
    const { ticket } = makeTicket();
    await withPage(async page => {
        const problems = [];
        page.on('pageerror', e => problems.push(e.message));
        page.on('response', r => { if (r.status() >= 400 && !r.url().endsWith('/favicon.ico')) problems.push(r.status() + ' ' + r.url()); });
        page.on('requestfailed', r => { if (r.url().startsWith(site)) problems.push('failed ' + r.url()); });
        await page.goto(`${site}/Admin/TicketsAdmin/AdminViewTicket?ticketid=${ticket}`, { waitUntil: 'networkidle' });
        assert.strictEqual(await page.title(), 'AdminViewTicket');
        for (const shown of ['.cke_wysiwyg_frame', '#ddlassignee + .select2', '#ddlpriority', '#ddlbrand', '.bootstrap-tagsinput', 'img[src$="attachment.svg"]'])
            assert.ok(await page.isVisible(shown), shown + ' shows');
        assert.ok(await page.isVisible('footer button:has-text("Submit as Open")'));
        assert.ok(await page.evaluate(() => [...document.images].every(i => i.complete && i.naturalWidth > 0)), 'every image loads');
        assert.deepStrictEqual(problems, []);
    });
});
