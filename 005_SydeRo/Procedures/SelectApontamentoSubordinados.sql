CREATE PROCEDURE [dbo].[SelectApontamentoSubordinados]
    @IdUsuario INT,
    @Mes NVARCHAR(2),
    @Ano NVARCHAR(4),
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- All of the user's current subordinates with today's clock notes and the month's hours: the
    -- paged list, from its first row to its last.
    EXEC [dbo].[SelectApontamentoSubordinadosDemanda] @IdUsuario = @IdUsuario, @Mes = @Mes, @Ano = @Ano, @CaminhoImagem = @CaminhoImagem,
         @RegistroInicio = 1, @RegistroFim = 2147483647
END
