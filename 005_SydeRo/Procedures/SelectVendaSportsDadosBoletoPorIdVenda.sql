CREATE PROCEDURE [dbo].[SelectVendaSportsDadosBoletoPorIdVenda]
    @IdVendaSports INT
AS
BEGIN
    -- What the bank slips of a sale need, one row per product sold: the sale (Id), its value,
    -- due date, instalments and discount, the student, the school, the product (Taxa 1 for a fee,
    -- billed once) and the student's active guardian with contacts, CEP and house number.
    SELECT V.Id, V.ValorFinal AS Valor, V.DataVencimento AS Vencimento, V.QtdeParcelas,
           R.Nome AS Responsavel, R.CPF AS CPFResponsavel, R.Telefone AS TelefoneResponsavel,
           R.Celular AS CelularResponsavel, R.Email AS EmailResponsavel, ER.CEP AS CepResponsavel,
           ER.Numero AS NumeroEnderecoResponsavel, A.Nome AS NomeAluno, V.IdCliente,
           CAST(P.Taxa AS INT) AS Taxa, P.Nome AS NomeProduto, VP.ValorUnitario, V.ValorDesconto,
           V.MotivoDesconto
    FROM [dbo].[VendaSports] V
    INNER JOIN [dbo].[VendaProdutoSports] VP ON VP.IdVendaSports = V.Id
    INNER JOIN [dbo].[ProdutoSports] P ON P.Id = VP.IdProdutoSports
    LEFT JOIN [dbo].[Aluno] A ON A.Id = V.IdAluno
    OUTER APPLY (SELECT TOP 1 X.IdResponsavel FROM [dbo].[ResponsavelAluno] X
                 WHERE X.IdAluno = V.IdAluno AND X.Ativo = 1 ORDER BY X.Id DESC) RA
    LEFT JOIN [dbo].[Responsavel] R ON R.Id = RA.IdResponsavel
    OUTER APPLY (SELECT TOP 1 X.IdEndereco FROM [dbo].[ResponsavelEndereco] X
                 WHERE X.IdResponsavel = R.Id AND X.Ativo = 1 ORDER BY X.Id DESC) RE
    LEFT JOIN [dbo].[Endereco] ER ON ER.Id = RE.IdEndereco
    WHERE V.Id = @IdVendaSports AND V.Ativo = 1
    ORDER BY VP.Id
END
