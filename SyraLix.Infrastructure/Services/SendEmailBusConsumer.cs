/*
 * Handles SendEmailCommand messages from the bus by passing their recipients, subject and body to
 * the email sender, and drops commands that have no recipients without sending.
 */
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Email;
using MassTransit;
using System.Linq;
using System.Threading.Tasks;

namespace SyraLix.Infrastructure.Services;

public class SendEmailBusConsumer(IEmailSender emailSender): IConsumer<SendEmailCommand>
{
    private readonly IEmailSender _emailSender = emailSender;

    public async Task Consume(ConsumeContext<SendEmailCommand> context)
    {
        if(!context.Message.RecipientEmails.Any())
        {
            return;
        }

        await _emailSender.SendEmailAsync(context.Message.RecipientEmails, context.Message.Subject, context.Message.Message);        
    }
}
