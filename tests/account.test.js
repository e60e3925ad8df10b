const { test } = require('node:test');
const assert = require('node:assert');
const { site, withPage, sql, makeTicket, signIn } = require('./helpers');

test('signing in names the user on the ticket page and marks their comments; Logout ends the session', async () => {
    const t = makeTicket();
    await withPage(async page => {
        await signIn(page, t.a, 'wrong');
        assert.strictEqual(await page.innerText('.text-danger'), 'Wrong user id or password.');
        await signIn(page, t.a, 'pw');
        assert.strictEqual(page.url(), `${site}/Admin/TicketsAdmin`);
        assert.ok(await page.isVisible(`a:text-is("${t.subject}")`));

        const ticketPage = `${site}/Admin/TicketsAdmin/AdminViewTicket?ticketid=${t.ticket}`;
        await page.goto(ticketPage, { waitUntil: 'networkidle' });
        await page.click('#navbarDropdownMenuLink');
        assert.strictEqual(await page.innerText('.dropdown-menu div[style*="capitalize"]'), `Ann ${t.a}`);
        assert.deepStrictEqual(await page.$$eval('.thread_block', bs => bs.map(b => b.className)),
            ['thread_block highlight_curr', 'thread_block highlight']);

        await Promise.all([page.waitForNavigation(), page.click('a.dropdown-item:text-is("Logout")')]);
        assert.ok(await page.isVisible('input[name=user_id]'));
        await page.goto(ticketPage, { waitUntil: 'networkidle' });
        assert.strictEqual(await page.inputValue('#hdncurruser'), '');
        assert.strictEqual(await page.locator('.highlight_curr').count(), 0);
    });
});

test('Change Password needs the current password, then only the new one signs in', async () => {
    const t = makeTicket();
    await withPage(async page => {
        await signIn(page, t.a, 'pw');
        await page.goto(`${site}/Admin/TicketsAdmin/AdminViewTicket?ticketid=${t.ticket}`);
        await page.click('#navbarDropdownMenuLink');
        await Promise.all([page.waitForNavigation(), page.click('a.dropdown-item:text-is("Change Password")')]);
        const change = async (current, next) => {
            await page.fill('input[name=current_password]', current);
            await page.fill('input[name=new_password]', next);
            await Promise.all([page.waitForNavigation(), page.click('button[type=submit]')]);
            return page.innerText('.text-info');
        };
        assert.strictEqual(await change('wrong', 'secret2'), 'The current password is wrong.');
        assert.strictEqual(sql(`SELECT password FROM users WHERE user_id = :'a'`, { a: t.a }), 'pw');
        assert.strictEqual(await change('pw', 'secret2'), 'Your password is changed.');

        await signIn(page, t.a, 'pw');
        assert.strictEqual(await page.innerText('.text-danger'), 'Wrong user id or password.');
        await signIn(page, t.a, 'secret2');
        assert.strictEqual(page.url(), `${site}/Admin/TicketsAdmin`);
    });
});
